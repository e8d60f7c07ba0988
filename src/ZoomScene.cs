using UnityEngine;

public class ZoomScene : MonoBehaviour {
	public ColliderClick backgroundCollider;

	private Animator m_animator;
	private bool m_open;

	// Use this for initialization
	void Start () {
		m_animator = GetComponent<Animator>();

		// Set the color of its SpriteMask material as alpha most as possible :)
		SpriteMask mask = GetComponent<SpriteMask>();
		mask.material.color = new Color(1f, 1f, 1f, 0.1f);

		// Listen to background colliders events
		backgroundCollider.onClickCallback = OnBackgroundPressed;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Taps are ignored until the show animation has finished and set m_open, so a tap during the
	/// show or hide transition does nothing.
	/// </summary>
	void OnBackgroundPressed() {
		Utils.Log("ZoomScene - OnBackgroundPressed");

		// Animate out!
		// Only if we are not transitioning
		if(m_open) {
			Hide();
		}
	}

	public void Hide() {
		// Clearing m_open first blocks repeated taps from firing the hide trigger again while the
		// hide animation plays.
		m_open = false;
		m_animator.SetTrigger("hide");
	}

	// -- ANIMATOR CALLBACKS ----------------------------------------

	public void OnAnimationShowComplete() {
		Utils.Log("ZoomScene - OnAnimationShowComplete");
		m_open = true;	// Start listening to button input events
	}

	/// <summary>
	/// Expected as an animation event at the end of the hide clip.
	/// </summary>
	public void OnAnimationHideComplete() {
		Utils.Log("ZoomScene - OnAnimationHideComplete");

		// Destroy the root game object (the anim is already inside this game object, so it can safely be removed)
		GameObject.Destroy(gameObject);
	}
}
