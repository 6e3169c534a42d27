using UnityEngine;

/// <summary>
/// Holds scale settings; its Start and Update methods are empty.
/// </summary>
public class AutoScale : AutoAction {
    public bool ChangeScale;
    public float DeltaScale;
    public float ScaleSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
