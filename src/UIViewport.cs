/*
 * Each LateUpdate, fits this camera's viewport to the screen rectangle between two world-space
 * corner transforms, as seen by the source camera. It then sets the orthographic size to fullSize
 * times the rectangle's normalized height, so the content keeps its on-screen scale. It also runs
 * in edit mode.
 */
using UnityEngine;

// Usage:
//   1. Attach it to a camera.
//   2. Assign TopLeft and BottomRight transform references for the corners of the area you want to cover.

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

    private void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    private void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 topLeftCorner = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 bottomRightCorner = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Screen and viewport origins are bottom-left, so y comes from the bottom corner. For
            // example, on a 1000x800 screen, corners at (100,600) and (500,200) give x 0.1, y
            // 0.25, w 0.4, h 0.5.
            Rect viewPort = new Rect(
                topLeftCorner.x / Screen.width,
                bottomRightCorner.y / Screen.height,
                (bottomRightCorner.x - topLeftCorner.x) / Screen.width,
                (topLeftCorner.y - bottomRightCorner.y) / Screen.height
            );

            // Update the viewport size.
            float orthographicSize = fullSize * viewPort.height;
            // Values are written only when they change.
            if (viewPort != mCam.rect)
            {
                mCam.rect = viewPort;
            }

            if (mCam.orthographicSize != orthographicSize)
            {
                mCam.orthographicSize = orthographicSize;
            }
        }
    }
}
