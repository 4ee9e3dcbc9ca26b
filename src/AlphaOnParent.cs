/*
 * Half-fades the linked widget while this component is enabled, restoring full alpha.
 */
using UnityEngine;

public class AlphaOnParent : MonoBehaviour {
	
	public UIWidget wdAlpha;

	private void OnEnable() {
		wdAlpha.alpha = 0.5f;	
	}

	private void OnDisable() {
		wdAlpha.alpha = 1f;
	}
}
