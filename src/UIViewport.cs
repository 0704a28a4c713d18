/*
 * Each late update, fits this camera's viewport to the screen rectangle spanned by two world
 * markers as seen from the source camera. It sets the orthographic size to fullSize times the
 * rectangle's height fraction.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("NGUI/UI/Viewport Camera"), RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			var tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			var br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so br.y is the lower edge and tl.y - br.y is the height.
			var rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
