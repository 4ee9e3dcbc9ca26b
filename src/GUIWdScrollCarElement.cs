/*
 * One car tile in the garage scroll: Init sets the car sprite, and UpdateStatus shows the unlock
 * badge and frame.
 */
using UnityEngine;

public class GUIWdScrollCarElement : MonoBehaviour {
	
	public UISprite spFrame;
	public UISprite spCar;
	public UISprite spUnlocked;
	public UISprite spUnlockedFrame;
	public CarInfo carInfo;

	public void Init() {
		// The index is formatted with two digits, so index 7 gives "car_07_won".
		spCar.spriteName = "car_" + carInfo.carProgress.characterIndex.ToString("00") + "_won";

		UpdateStatus();
	}

	public void UpdateStatus() {
		CarDummyInfo carDummyInfo = GUIControllerGarage.instance.GetCarDummyInfoFromCarInfo(carInfo);
		spUnlocked.gameObject.SetActive(carDummyInfo.IsUnlocked());
		spUnlockedFrame.spriteName = carDummyInfo.IsUnlocked() ? "BOX_CAR" : "BOX_CAR_GREY";
	}
}
