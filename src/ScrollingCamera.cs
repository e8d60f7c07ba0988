using UnityEngine;

/// <summary>
/// Drags the camera along x between its bounds. While a drag is under way isScrolling is set, so
/// colliders take no clicks.
/// </summary>
public class ScrollingCamera : MonoBehaviour
{
    /// <summary>
    /// How far in pixels the pointer moves before a press becomes a drag.
    /// </summary>
    const float DRAG_THRESHOLD = 10f;

    public static bool scrollingEnabled = false;
    public static bool isScrolling = false;

    public Transform leftBounds;
    public Transform rightBounds;
    /// <summary>
    /// World units the camera moves for each pixel dragged.
    /// </summary>
    public float unitsPerPixel = 0.01f;

    private Vector3 m_pressPosition;
    private Vector3 m_cameraStart;

    void Update()
    {
        if (!scrollingEnabled)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            m_pressPosition = Input.mousePosition;
            m_cameraStart = transform.position;
        }
        else if (Input.GetMouseButton(0))
        {
            float drag = Input.mousePosition.x - m_pressPosition.x;
            if (System.Math.Abs(drag) > DRAG_THRESHOLD)
            {
                isScrolling = true;
            }
            if (isScrolling)
            {
                // The camera moves against the drag, so the scene follows the finger.
                Vector3 position = m_cameraStart;
                position.x = System.Math.Clamp(m_cameraStart.x - drag * unitsPerPixel, leftBounds.position.x, rightBounds.position.x);
                transform.position = position;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isScrolling = false;
        }
    }
}
