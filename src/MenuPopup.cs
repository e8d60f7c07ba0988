using UnityEngine;

/// <summary>
/// A pop-up over the main menu. It hides on its back button or Escape; when the hide animation
/// ends, its callback runs once and it is destroyed.
/// </summary>
public class MenuPopup : MonoBehaviour
{
    private OnCallback m_callback;

    public void Initialize(OnCallback _callback)
    {
        m_callback = _callback;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackPressed();
        }
    }

    public void OnBackPressed()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        GetComponent<Animator>().SetTrigger("hide");
    }

    /// <summary>
    /// Animation event at the end of the hide clip.
    /// </summary>
    public void OnAnimationHideComplete()
    {
        if (m_callback != null)
        {
            m_callback();
            m_callback = null;
        }

        Destroy(gameObject);
    }
}
