// Stand-in for NGUI (the UI asset): widgets that keep their alpha, colour and sprite name, tweens that jump
// to their end, a grid that lays its children out in a row, and the helpers the game's scripts call.
// Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
    public Color color = Color.white;
}

public class UILabel : UIWidget { }

public class UISprite : UIWidget
{
    public string spriteName;
}

/// <summary>Fades the widget on its object; played in reverse, it ends at once on its "from" alpha.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;

    public void PlayReverse()
    {
        GetComponent<UIWidget>().alpha = from;
    }
}

public class TweenPosition : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public void Reposition()
    {
        int index = 0;
        foreach (Transform child in transform) child.localPosition = new Vector3(cellWidth * index++, 0, 0);
    }
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();
    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

public class UICamera : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }

    public void CenterOn(Transform target)
    {
        centeredObject = target.gameObject;
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3();
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
