/*
 * While enabled, dims the drive button's parts and turns off its collider so it takes no input;
 * disabling restores full alpha, the other colour scheme and the collider.
 */
using UnityEngine;

public class FadeDriveButton : MonoBehaviour {

	public new BoxCollider2D collider;
	public UISprite spDegraded;
	public UILabel lbDrive;
	public UILabel icCircle;
	public UILabel icWheel;
	public UISprite spShadow;

	private void OnEnable() {
		spShadow.color = icWheel.color = icCircle.color = lbDrive.color = GUIUtils.instance.Blanco;
		spDegraded.color = GUIUtils.instance.Negro;
		spDegraded.alpha = icWheel.alpha = icCircle.alpha = 0.5f;
		spShadow.alpha = 0;

		collider.enabled = false;
	}

	private void OnDisable() {
		lbDrive.color = GUIUtils.instance.Negro;
		// lbDrive gets Negro here while the other parts get VerdeAguaClaro.
		spDegraded.color = spShadow.color = icWheel.color = icCircle.color= GUIUtils.instance.VerdeAguaClaro;
		spDegraded.alpha = icWheel.alpha = icCircle.alpha = 1;
		spShadow.alpha = 1;

		collider.enabled = true;
	}
}
