/*
 * At start, places the button 360 units left of the main camera's GameCamera left border, keeping
 * its height.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsButton : MonoBehaviour
{
	//Variables


	//Subroutines
	void Start()
	{
		Vector3	newPos = new Vector3(
			Camera.main.GetComponent<GameCamera>().LeftBorder - 360.0f,
			transform.localPosition.y,
			0
			);
		transform.localPosition = newPos;
	}
}
