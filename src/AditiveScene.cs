/*
 * Serializable record pairing an additive scene's name with its scene type, plus fields to hold
 * its async load operation and progress.
 */
using FullSerializer;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class AditiveScene {
    public string name;
    public AsyncOperation asyncOperation;
    [HideInInspector]
    public float asyncProgress;
    [HideInInspector]
    public AdvScene sceneType;

    public AditiveScene(string name, AdvScene sceneType) {
        this.name = name;
        this.sceneType = sceneType;
    }

    public AditiveScene(AdvScene scene) {
        // The name comes from the scene type, unlike the other constructor, where the caller
        // passes both.
        name = SceneLoader.AditiveSceneToName(scene); 
        sceneType = scene;
    }
}
