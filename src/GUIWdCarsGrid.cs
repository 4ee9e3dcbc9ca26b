/*
 * Builds one scroll element per garage car at Start, lays them out in the grid and centres the
 * scroll on the selected car; UpdateGUI refreshes every element's unlock state.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIWdCarsGrid : MonoBehaviour {

	public UIWidget wdScrollCarElementPrefab;

	[Header("Tweens")]
	public TweenPosition tP_1; //- Position
	public TweenPosition tP_2;
	public TweenAlpha tA_1;  ///Alpha
	public TweenAlpha tA_2;

	[HideInInspector]
	public List<Transform> scrollElements;

	private void Start() {
		foreach (CarDummyInfo carDummyInfo in GUIControllerMainMenu.instance.garageCarsManager.carListLogic.carList) {
			GameObject newElement = NGUITools.AddChild(gameObject, wdScrollCarElementPrefab.gameObject);
			GUIWdScrollCarElement scrollCarElement = newElement.GetComponent<GUIWdScrollCarElement>();

			scrollElements.Add(newElement.transform);
			// carInfo is set before Init because Init builds the sprite name from it.
			scrollCarElement.carInfo = carDummyInfo.dummyCarStatus.carInfo;
			scrollCarElement.Init();
		}
		GetComponent<UIGrid>().Reposition();
		
		CarInfo selectedCarInfo = GUIControllerGarage.instance.GetSelectedCarInfo();
		int numCar = GUIControllerGarage.instance.GetIndexFromCarInfo(selectedCarInfo);
		// scrollElements follows carList order, so the garage's index for the selected car must
		// use that same order.
		Transform selectedElement = scrollElements[numCar];
		
		GUIControllerGarage.instance.CenterScrollOnSelectedCar(selectedElement);
	}

	public void UpdateGUI() {
		foreach (Transform element in scrollElements) {
			element.GetComponent<GUIWdScrollCarElement>().UpdateStatus();
		}
	}
}
