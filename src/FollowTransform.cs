using UnityEngine;

/// <summary>
/// A button placed over its target, relative to the root it is drawn under.
/// </summary>
public class FollowTransform : MonoBehaviour {

	public Transform target;

	public void Reposition(Transform root) {
		transform.localPosition = target.position - root.position;
	}
}
