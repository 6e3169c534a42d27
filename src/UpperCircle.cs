using UnityEngine;

public class UpperCircle : MonoBehaviour {
	public GameObject Bar;

	// Update is called once per frame
	void Update ()
	{		
		// The offset is scale.y*200+30, so a y scale of 1.5 places it 330 above.
		Vector3 pos = Bar.transform.localPosition + new Vector3(0, Bar.transform.localScale.y*200.0f + 30.0f, 0);				
		transform.localPosition = pos;	
	}
}
