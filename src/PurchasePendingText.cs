/*
 * Shows purchase and restore status text and disables the listed button containers while a request
 * is pending. The static methods reach the scene object through Instance, which Start sets.
 * Pending states show text without a timer and disable the buttons. Result states re-enable the
 * buttons and schedule the text to fade out 2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasePendingText : MonoBehaviour
{
	//Variables
	public static	PurchasePendingText	Instance;

	/// <summary>
	/// A far-future time means no fade is scheduled, so Update's check stays false until a result
	/// method sets it.
	/// </summary>
	public static	float	EraseTextTime = 1e+10f;

	public	Text			Text;
	public	NButtonContainer[]	ContainersToDeactivate;


	//Subroutines
	void Start()
	{
		Instance = this;
		Text = GetComponent<Text>();
	}

	void Update()
	{
		if(Time.time >= EraseTextTime)
		{
			float	delta = Time.time - EraseTextTime;
			Color	newColor = Text.color;
			// Example: 0.5 s after EraseTextTime, alpha is 0.5; at 1 s it reaches 0 and the timer
			// is pushed back to the far future, leaving the text invisible.
			newColor.a = 1 - (delta / 1.0f);
			Text.color = newColor;
			if(delta >= 1.0f)
			{
				EraseTextTime = 1e+10f;
			}
		}
	}

	public static void DeactivateButtons()
	{
		for(int i = 0; i < Instance.ContainersToDeactivate.Length; i++)
		{
			Instance.ContainersToDeactivate[i].ButtonsEnabled = false;
		}
	}

	public static void ActivateButtons()
	{
		for(int i = 0; i < Instance.ContainersToDeactivate.Length; i++)
		{
			Instance.ContainersToDeactivate[i].ButtonsEnabled = true;
		}
	}

	public static void Pending()
	{
		// Every status method restores full alpha first, since an earlier fade may have left the
		// text transparent.
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Instance.Text.text = "Purchase pending...";
		DeactivateButtons();
	}
	public static void Failed()
	{
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		EraseTextTime = Time.time + 2.0f;
		Instance.Text.text = "Purchase failed!";
		ActivateButtons();
	}
	public static void Successful()
	{
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		EraseTextTime = Time.time + 2.0f;
		Instance.Text.text = "Purchase successful!";
		ActivateButtons();
	}

	public static void RestorePending()
	{
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Instance.Text.text = "Restore pending...";
		DeactivateButtons();
	}
	public static void RestoreFailed()
	{
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		EraseTextTime = Time.time + 2.0f;
		Instance.Text.text = "Restore failed!";
		ActivateButtons();
	}
	public static void RestoreSuccessful()
	{
		Instance.Text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		EraseTextTime = Time.time + 2.0f;
		Instance.Text.text = "Restore successful!";
		ActivateButtons();
	}
}
