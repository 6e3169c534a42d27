/*
 * Shows a yes/no popup over a darkening overlay and pauses the game until one of its two answers
 * is chosen. Bool is static and reaches the scene object through I, which Start sets, so Bool must
 * not run before Start. Bool stores both callbacks; Success or Fail hides the popup, runs the
 * matching callback and resumes the game.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script controlling the in-game popups
/// </summary>
public class NewtPopup : MonoBehaviour
{
	//Variables
	static NewtPopup I;

	PopupCallback	curSuccessCallback;
	PopupCallback	curFailCallback;

	public GameObject	_darkener;
	public GameObject	_boolPopup;
	public Text			_boolText;

	public static void Bool(string pText, PopupCallback pSuccessCallback, PopupCallback pFailCallback = null)
	{
		I.curSuccessCallback = pSuccessCallback;
		I.curFailCallback = pFailCallback;

		I._darkener.SetActive(true);
		I._boolPopup.SetActive(true);
		I._boolText.text = pText;

		SkillShot.Instance.Pause();
	}

	public void Success()
	{
		I._darkener.SetActive(false);
		I._boolPopup.SetActive(false);

		curSuccessCallback.Invoke();

		SkillShot.Instance.Resume();
	}

	public void Fail()
	{
		I._darkener.SetActive(false);
		I._boolPopup.SetActive(false);

		// The fail callback is optional and defaults to null in Bool, so it is checked before use.
		if(curFailCallback != null)
			curFailCallback.Invoke();

		SkillShot.Instance.Resume();
	}

	static void ShowBoolPopup()
	{
		
	}

	//Subroutines
	void Start()
	{
		I = this;

		// These lookups overwrite any inspector values, so the children must be named Darkener and
		// Bool, with a Text child under Bool.
		_darkener		= transform.FindChild("Darkener").gameObject;
		_boolPopup		= transform.FindChild("Bool").gameObject;
		_boolText		= _boolPopup.transform.FindChild("Text").GetComponent<Text>();
	}

	void Update()
	{
	}
}
