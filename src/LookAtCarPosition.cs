using UnityEngine;

/// <summary>
/// An anchor placed on a part of the car.
/// </summary>
public class LookAtCarPosition : MonoBehaviour {

	public Transform carPosition;

	public void Reposition() {
		transform.position = carPosition.position;
	}
}
