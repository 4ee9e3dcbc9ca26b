using UnityEngine;
using System.Collections;

public static class CoroutineUtil {

	/// <summary>
	/// Waits in real time, so it ends while the game is paused too.
	/// </summary>
	public static IEnumerator WaitForUnscaledSeconds(float seconds) {
		float end = Time.unscaledTime + seconds;
		while (Time.unscaledTime < end) {
			yield return null;
		}
	}
}
