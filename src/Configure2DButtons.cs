using UnityEngine;
using UnityEditor;

/// <summary>
/// Context menu helper that repositions the three customize anchors and their buttons.
/// </summary>
public class Configure2DButtons : MonoBehaviour {

	[ContextMenu("Configure")]
	public void Configure() {
		// Find returns null for a missing object, which makes the following GetComponent calls
		// throw.
		GameObject windscreen = GameObject.Find("WindScreenPosition");
		GameObject wheelcover = GameObject.Find("WheelCoverPosition");
		GameObject body = GameObject.Find("BodyPosition");

		windscreen.GetComponent<LookAtCarPosition>().Reposition();
		wheelcover.GetComponent<LookAtCarPosition>().Reposition();
		body.GetComponent<LookAtCarPosition>().Reposition();

		// The variable names do not match the objects they find, but every button gets the same
		// Reposition call, so the mismatch has no effect.
		GameObject wdWindScreenButton = GameObject.Find("wdCarBodyButton");
		GameObject wdwheelcoverBUtton = GameObject.Find("wdWheelCoverButton");
		GameObject wdBodyButton = GameObject.Find("wdWindScreenButton");

		wdWindScreenButton.GetComponent<FollowTransform>().Reposition(transform);
		wdwheelcoverBUtton.GetComponent<FollowTransform>().Reposition(transform);
		wdBodyButton.GetComponent<FollowTransform>().Reposition(transform);
	}
}
