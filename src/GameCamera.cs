/*
 * Fits the camera viewport to TargetAspect, treating the design as 2048 units wide, and records
 * the visible width and left offset in those units. Flip mirrors the main camera's projection
 * horizontally.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	public float TargetAspect;
	public float ScreenWidth;
	public float LeftBorder;

	void Start ()
	{
		float screenAspect = (float)Screen.width / Screen.height;

		float scaleHeight = screenAspect / TargetAspect;

		Camera cam = GetComponent<Camera> ();

		// For example, a 16:9 screen with a 4:3 target gives scaleHeight 1.333, ScreenWidth about
		// 2731 and LeftBorder about -341, and the viewport gets height 1.333 at y -0.167.
		ScreenWidth = 2048f * scaleHeight;
		LeftBorder = (2048f - ScreenWidth) / 2f;

		if (scaleHeight < 1.0f) {
			Rect rect = cam.rect;

			rect.width = 1.0f;
			rect.height = scaleHeight;
			rect.x = 0;
			rect.y = (1.0f - scaleHeight) / 2.0f;
            
			cam.rect = rect;
		} else {
			Rect rect = cam.rect;

			rect.width = 1.0f;
			rect.height = scaleHeight;
			rect.x = 0;
			rect.y = (1.0f - scaleHeight) / 2.0f;
            
			cam.rect = rect;
		}
	}

	public void Flip() {
		Matrix4x4 mat = Camera.main.projectionMatrix;
		// Negating x mirrors the image, so calling Flip twice restores it.
		mat *= Matrix4x4.Scale( new Vector3(-1, 1, 1));
		Camera.main.projectionMatrix = mat;
	}
}
