/*
 * Turns Unity mouse events on this object's collider into optional callbacks for press, click,
 * leaving, entering and re-entering, and passes index to the indexed callbacks. m_click records
 * that the press began here, and m_down that it is still held over the object. A click fires only
 * if the press is still over the object on release, no camera scroll is under way and the pointer
 * is not over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class ColliderClick : MonoBehaviour
{
    public OnCallback onClickCallback;
    public OnCallback onDownCallback;
    public OnCallbackIndex onDownIndexCallback;
    public OnCallback onOutCallback;
    public OnCallback onReenterCallback;
    public OnCallback onEnterCallback;
    public OnCallbackIndex onClickIndexCallback;
    /// <summary>
    /// The default of -1 is passed unchanged to the indexed callbacks if no index is set.
    /// </summary>
    public int index = -1;

    bool m_click;
    bool m_down;

    void Start()
    {
    }

    void Update()
    {
        // Releasing the left button anywhere ends any press and fires onOutCallback, even if this
        // object was never pressed.
        if (Input.GetMouseButtonUp(0))
        {
            m_click = false;
            m_down = false;
            if (onOutCallback != null)
            {
                onOutCallback();
            }
        }
    }

    void OnMouseDown()
    {
        m_click = true;
        m_down = true;
        if (onDownCallback != null)
        {
            onDownCallback();
        }
        if (onDownIndexCallback != null)
        {
            onDownIndexCallback(index);
        }
    }

    void OnMouseExit()
    {
        // Leaving while pressed cancels the click unless the pointer comes back.
        m_down = false;
        if (onOutCallback != null)
        {
            onOutCallback();
        }
    }

    void OnMouseEnter()
    {
        // The press began here, so coming back over the object restores the pending click.
        if (m_click == true)
        {
            m_down = true;
            if (onReenterCallback != null)
            {
                onReenterCallback();
            }
        }
        else
        {
            // The button was pressed somewhere else and is still held, as when dragging across
            // objects.
            if (Input.GetMouseButton(0))
            {
                if (onEnterCallback != null)
                {
                    onEnterCallback();
                }
            }
        }
    }
    void OnMouseUp()
    {
        Utils.Log("ColliderClick - OnMouseUp");

        // Unity calls OnMouseUp on the object where the press began even if the button is released
        // somewhere else, so m_down decides whether this counts as a click.
        if (m_down && !ScrollingCamera.isScrolling && !Utils.IsPointerOverUIObject())
        {
            if (onOutCallback != null)
            {
                onOutCallback();
            }
            if (onClickCallback != null)
            {
                onClickCallback();
            }
            if (onClickIndexCallback != null)
            {
                onClickIndexCallback(index);
            }
        }
        m_down = false;
        m_click = false;
    }
}
