/*
 * Each frame places this object below Bar, at a gap of Bar's y scale times 200 plus 30; a scale of
 * 0.5 gives 130 units.
 */
using UnityEngine;

public class LowerCircle : MonoBehaviour {

	public GameObject Bar;

	void Update () {
		Vector3 pos = Bar.transform.localPosition - new Vector3(0f, Bar.transform.localScale.y*200f+30f, 0f);

		transform.localPosition = pos;
	}
}
