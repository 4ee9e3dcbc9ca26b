/*
 * Editor context-menu action that repositions the three car-part anchors found by name, then makes
 * the three matching buttons follow this transform.
 */
using UnityEngine;
using UnityEditor;

public class Configure2DButtons : MonoBehaviour {

	[ContextMenu("Configure")]
	public void Configure() {
		// GameObject.Find returns null for a missing or inactive object, and the following calls
		// would then throw NullReferenceException.
		GameObject windscreen = GameObject.Find("WindScreenPosition");
		GameObject wheelcover = GameObject.Find("WheelCoverPosition");
		GameObject body = GameObject.Find("BodyPosition");

		windscreen.GetComponent<LookAtCarPosition>().Reposition();
		wheelcover.GetComponent<LookAtCarPosition>().Reposition();
		body.GetComponent<LookAtCarPosition>().Reposition();

		GameObject wdBodyButton = GameObject.Find("wdCarBodyButton");
		GameObject wdWheelCoverButton = GameObject.Find("wdWheelCoverButton");
		GameObject wdWindScreenButton = GameObject.Find("wdWindScreenButton");

		wdBodyButton.GetComponent<FollowTransform>().Reposition(transform);
		wdWheelCoverButton.GetComponent<FollowTransform>().Reposition(transform);
		wdWindScreenButton.GetComponent<FollowTransform>().Reposition(transform);
	}
}
