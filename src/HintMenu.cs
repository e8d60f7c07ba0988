/*
 * Menu with two options, each behind a rewarded ad: turning on points of interest for a limited
 * time, and watching a walkthrough video in a full-screen web view. While points of interest are
 * active, Update keeps that button disabled and shows the time left, then enables it again once
 * Model reports the period is over. Closing goes through the hide animation, whose end runs the
 * callback from Initialize once and destroys the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintMenu : MonoBehaviour {
	public Button btnPointsOfInterest;
    public Text txtPointsOfInterest;

    private Animator m_animator;
    private bool m_pointsOfInterestActive = false;
    private OnCallback m_callback;

    private string m_pointsOfInterestText = "POINTS OF INTEREST";

	void Start() {
		m_animator = GetComponent<Animator>();
		// Read once at Start. Update polls Model only while this flag is true, so an activation
		// made after Start is not picked up here.
		m_pointsOfInterestActive = Model.Instance.IsPointsOfIntersetActive();

        RectTransform rt = GetComponent<RectTransform>();
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
        transform.localScale = Vector3.one;
    }

	public void Initialize(OnCallback _callback) {
        m_callback = _callback;
    }

	void Update() {
		if (m_pointsOfInterestActive) {
			m_pointsOfInterestActive = Model.Instance.IsPointsOfIntersetActive();

			if (m_pointsOfInterestActive) {
				btnPointsOfInterest.interactable = false;
				// N0 shows the time left as a whole number with group separators and no decimals.
				txtPointsOfInterest.text = m_pointsOfInterestText + " (" + Model.Instance.GetPointsOfInterestTimeLeft().ToString("N0") + ")";
			} else {
				btnPointsOfInterest.interactable = true;
				txtPointsOfInterest.text = m_pointsOfInterestText;
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackPressed();
		}
	}

	public void OnPointsOfInterestPressed() {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");

        // show ad then activate
		Advertising.Instance.ShowRewardedAd ((bool _success) => {
			// Points of interest turn on only when the ad reports success, and the menu then
			// closes itself.
			if (_success) {
				Model.Instance.PointsOfInterestActivated();
				OnBackPressed();
			}
		});
	}

	public void OnWalkthroughPressed() {
		SoundManager.Instance.PlayOneShot("audio/sfx_button_press");

		// The settings are saved before muting, so every path through the ad callback can switch
		// back on exactly what it turned off.
		bool musicEnabled = Model.Instance.IsMusicEnabled();
		bool sfxEnabled = Model.Instance.IsSFXEnabled();

		if (musicEnabled) {
			Model.Instance.ToggleMusic();
			SoundManager.Instance.OnMusicSettingChanged();
		}
		if (sfxEnabled) {
			Model.Instance.ToggleSFX();
		}

		// On success the video opens full screen and sound stays off until the view closes. On
		// failure sound is restored at once.
		Advertising.Instance.ShowRewardedAd((bool _success) => {
			if (_success) {
				GameObject uniWebViewGO = new GameObject("UniWebView");
				UniWebView webView = uniWebViewGO.AddComponent<UniWebView>();

				// Returning true lets the view close. The handler first restores the sound it
				// muted and then closes the menu.
				webView.OnShouldClose += (UniWebView view) => {
					webView = null;

					if (musicEnabled) {
						Model.Instance.ToggleMusic();
						SoundManager.Instance.OnMusicSettingChanged();
					}
					if (sfxEnabled) {
						Model.Instance.ToggleSFX();
					}
					
					OnBackPressed();
					return true;
				};
				webView.Frame = new Rect(0, 0, Screen.width, Screen.height);
				webView.Load(Model.Instance.GetWalkthroughVideoURL());
				webView.SetShowToolbar(true, false, true, false);
				webView.Show();
			} else {
				if (musicEnabled) {
					Model.Instance.ToggleMusic();
					SoundManager.Instance.OnMusicSettingChanged();
				}
				if (sfxEnabled) {
					Model.Instance.ToggleSFX();
				}
			}
		});
	}

	public void OnBackPressed() {
		SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        m_animator.SetTrigger("hide");
    }

	public void OnAnimationShowComplete() {
	}

	public void OnAnimationHideComplete() {
        if (m_callback != null) {
			m_callback();
			m_callback = null;
        }
        
        Destroy(gameObject);
	}
}
