/*
 * Plays a fade on an object that survives scene loads. Initialize stores the callbacks and
 * triggers the fade in, and the animation events call OnAnimationFadeInComplete or
 * OnAnimationFadeOutComplete. The fade-out handler runs its callback at most once and then
 * destroys the object.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	private OnCallback m_onFadeInComplete;
	private OnCallback m_onFadeOutComplete;

	public void Initialize(OnCallback _onFadeInComplete, OnCallback _onFadeOutComplete = null) {
		m_onFadeInComplete = _onFadeInComplete;
		m_onFadeOutComplete = _onFadeOutComplete;

		DontDestroyOnLoad(gameObject);

		GetComponent<Animator>().SetTrigger("fade_in");
	}

	public void FadeOut() {
		GetComponent<Animator>().SetTrigger("fade_out");
	}
	public void FadeOutSolid() {
		GetComponent<Animator>().SetTrigger("fade_out_solid");
	}
	public void OnAnimationFadeInComplete() {
		// Called with no null check, so Initialize needs a non-null fade-in callback.
		m_onFadeInComplete();
	}
	public void OnAnimationFadeOutComplete() {
		Utils.Log("OnAnimationFadeOutComplete");

		if (m_onFadeOutComplete != null) {
			m_onFadeOutComplete();
			m_onFadeOutComplete = null;
		}

		Destroy(gameObject);
	}
}
