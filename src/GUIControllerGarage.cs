/*
 * Looks up the garage's cars, by the selected index or by CarInfo, in the list GarageCarsManager
 * holds, reached through GUIControllerMainMenu, and centres the scroll view on a chosen element.
 * Lookups compare CarInfo by reference; FindIndex gives -1 and Find gives null when the car is
 * absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIControllerGarage : Singleton<GUIControllerGarage> {

	public UICenterOnChild centerOnChild;
	public int selectedCarIndex;

	private List<CarDummyInfo> carList {
		get {
			return GUIControllerMainMenu.instance.garageCarsManager.carListLogic.carList;
		}
	}

	public CarInfo GetSelectedCarInfo() {
		return carList[selectedCarIndex].dummyCarStatus.carInfo;
	}

	public int GetIndexFromCarInfo(CarInfo carInfo) {
		return carList.FindIndex(x => x.dummyCarStatus.carInfo == carInfo);
	}

	public CarDummyInfo GetCarDummyInfoFromCarInfo(CarInfo carInfo) {
		return carList.Find(x => x.dummyCarStatus.carInfo == carInfo);
	}

	public void CenterScrollOnSelectedCar(Transform selectedElement) {
		centerOnChild.CenterOn(selectedElement);
	}
}
