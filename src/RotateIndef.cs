/*
 * While StartRotating is in effect, spins the object about its local z axis at RotSpeed degrees
 * per second. By default it turns clockwise, with the angle decreasing; otherwise it turns
 * counterclockwise. EndRotating stops the spin.
 */
using UnityEngine;

public class RotateIndef : MonoBehaviour
{
	//Variables
	public float	RotSpeed;
	public bool		RotatingClockwise = true;

	public bool		_rotating;

	//Subroutines
	void Update()
	{
		if(_rotating)
		{
			if(RotatingClockwise)
			{
				Quaternion	newRot = transform.localRotation;
				newRot = Quaternion.Euler(newRot.eulerAngles - new Vector3(0, 0, RotSpeed * Time.deltaTime));
				transform.localRotation = newRot;
			}
			else
			{
				Quaternion	newRot = transform.localRotation;
				newRot = Quaternion.Euler(newRot.eulerAngles + new Vector3(0, 0, RotSpeed * Time.deltaTime));
				transform.localRotation = newRot;
			}
		}
	}

	public void StartRotating()
	{
		_rotating = true;
	}

	public void EndRotating()
	{
		_rotating = false;
	}

	public void Reset()
	{
		// This sets the world rotation and leaves _rotating unchanged, so a spinning object keeps
		// turning from identity.
		transform.rotation = Quaternion.identity;
	}
}
