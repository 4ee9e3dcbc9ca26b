/*
 * On each enable, waits time unscaled seconds, then plays the alpha tween in reverse.
 */
using UnityEngine;
using System.Collections;

public class AutoHide : MonoBehaviour {

	public int time;
	public TweenAlpha tweenAlpha;

	private void OnEnable() {
		StartCoroutine(Hide());
	}

	private IEnumerator Hide() {
		yield return CoroutineUtil.WaitForUnscaledSeconds(time);
		tweenAlpha.PlayReverse();
	}
}
