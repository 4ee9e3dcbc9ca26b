using UnityEngine;

public class GUIWdCreditStoreController : MonoBehaviour {

	/// <summary>
	/// Shows the reward just given by a video.
	/// </summary>
	public void RewardAnimation() {
		Logger.Log("GUIWdCreditStoreController", "Reward animation");
	}
}
