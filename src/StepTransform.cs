/*
 * Each frame, moves and scales the object's local transform toward TargetPosition and TargetScale
 * at constant speeds in units per second.
 */
using UnityEngine;

public class StepTransform : MonoBehaviour {
	public float MoveSpeed;
	public Vector3 TargetPosition;
	
	public float ScaleSpeed;
	public Vector3 TargetScale;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 diffPos	= TargetPosition - transform.localPosition;
		Vector3 diffScale = TargetScale - transform.localScale;
		
		Vector3 dirPos = diffPos.normalized;		
		Vector3 dirScale = diffScale.normalized;		
		
		Vector3 deltaScale = dirScale * ScaleSpeed * Time.deltaTime;		
		Vector3 deltaPos = dirPos * MoveSpeed * Time.deltaTime;		
						
		// If this frame's step would reach or pass the target, snap to it. For example, 0.1 left
		// at ScaleSpeed 4 over 0.05 s gives a step of 0.2, so it snaps.
		if(deltaScale.magnitude >= diffScale.magnitude)		
		{
			transform.localScale = TargetScale;			
		} else {			
			transform.localScale += deltaScale;			
		}
		
		if(deltaPos.magnitude >= diffPos.magnitude)		
		{
			transform.localPosition = TargetPosition;			
		} else {			
			transform.localPosition += deltaPos;			
		}
	}
}
