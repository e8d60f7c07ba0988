/*
 * Shows a message with one button. Confirming, or pressing Escape, starts the hide animation. When
 * that animation ends, it runs the closed callback and then the main callback, each at most once,
 * and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopup : MonoBehaviour
{
	public Text txtDescription;
	public Text txtButton;
	private OnCallback m_callback;
	private OnCallback m_closedCallback;

    void Start() {
        // Zero offsets stretch the popup to fill its parent, and the scale is reset to one after
        // parenting.
        RectTransform rt = GetComponent<RectTransform>();
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
        transform.localScale = Vector3.one;
    }

	public void Initialize(OnCallback _callback, OnCallback _closedCallback, string _description, string _button = "OKAY") {
        m_callback = _callback;
        m_closedCallback = _closedCallback;
        txtDescription.text = _description;
		txtButton.text = _button;
	}

	public void OnConfirmPressed() {
		Debug.Log ("SettingsMenu::OnRatePressed");
		GetComponent<Animator>().SetTrigger("hide");
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnConfirmPressed();
		}
	}
	
	public void OnAnimationShowComplete() {
	}

	public void OnAnimationHideComplete() {
		// Clearing each callback after it runs keeps a repeated animation event from calling it
		// twice.
		if (m_closedCallback != null) {
			m_closedCallback();
			m_closedCallback = null;
		}

        if (m_callback != null) {
			m_callback();
			m_callback = null;
        }
        
        Destroy(gameObject);
	}
}
