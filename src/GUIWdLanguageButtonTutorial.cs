/*
 * Shows a flag for the current player language on this object's Image; pressing the button cycles
 * to the next language and redraws the flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class GUIWdLanguageButtonTutorial : MonoBehaviour {

	public Image image;
	private Sprite spFlagIcon;
	public Sprite spanishFlag;
	public Sprite englihFlag;

	void Start ()
	{
		// Replaces any inspector-assigned image with this object's own Image.
		image = GetComponent<Image> ();
	}

	void OnEnable()
	{
		UpdateGUI ();
	}

	public void ChangeLanguage()
	{
		Singleton<ManagerPlayerSettigns>.instance.NextLanguage ();
		UpdateGUI ();
	}

	void UpdateGUI()
	{
		// Languages other than ES and EN keep the current sprite.
		switch (Singleton<ManagerPlayerSettigns>.instance.language) 
		{
		case Languages.ES:
			image.sprite = spanishFlag;
			break;
		case Languages.EN:
			image.sprite = englihFlag;
			break;
		}
	}
}
