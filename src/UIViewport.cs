using UnityEngine;

/// <summary>
/// Attach this script to a camera that you want to be used as a viewport.
/// The camera's viewport rectangle will be adjusted to always match the specified area on the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Does nothing until both corners are set, leaving the camera as it was.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only topLeft's active state is checked; hiding it disables this camera.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so the bottom-right corner gives the rect's y. Example:
				// 1000x500 screen, tl (100,400), br (300,100) gives rect (0.1, 0.2, 0.2, 0.6).
				var rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				float ratio = fullSize * rect.height;

				// Assigned only on change, since this runs every frame and in edit mode.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != ratio) mCam.orthographicSize = ratio;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
