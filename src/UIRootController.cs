using UnityEngine;

/// <summary>
/// The UI root of the loaded scene; its enable tells that the scene has finished loading.
/// </summary>
public class UIRootController : MonoBehaviour {

	public delegate void UIRootEnableCallBack();
	public static event UIRootEnableCallBack OnUIRootEnable;

	public static GameObject currentUIRoot;

	void OnEnable() {
		currentUIRoot = gameObject;
		if (OnUIRootEnable != null) {
			OnUIRootEnable();
		}
	}
}
