/*
 * Holds references to a progress label and a car icon sprite only.
 */
using UnityEngine;

public class GUIWdCarTruckController : MonoBehaviour {

	public UILabel lbProgress;
	public UISprite spCarIcon;
}
