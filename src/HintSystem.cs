/*
 * Builds a fixed, ordered list of hints, each tied to a story event identifier, with one button
 * per hint in a container. Pressing a button opens the hint window with its image only if that
 * hint is unlocked. A hint completes when its event is saved as complete in Awake, or later
 * arrives as an EVENT_EVENT_COMPLETE game event. Completing a hint dims its button, moves the
 * button to the next place in completion order and unlocks the hint after it. Hint 0 is always
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class HintSystem : MonoBehaviour {
	public Transform hintButtonContainer;
	public GameObject hintButtonPrefab;
	public GameObject hintWindow;
	public Image hintImage;
	public List<Sprite> hintIcons;
	public Sprite hintUnavailableIcon;

	/// <summary>
	/// Hint is a struct, so each method copies an entry out, changes it and writes it back to keep
	/// the change.
	/// </summary>
	List<Hint> m_hints;
	List<GameButton> m_hintButtons;
	Animator m_animator;

	/// <summary>
	/// Counts completed hints, and gives the sibling index that the next completed button moves to.
	/// </summary>
	int m_currentHintIndex = 0;

	void Awake() {
		m_animator = GetComponent<Animator>();
		hintWindow.SetActive(false);

		m_hints = new List<Hint>();

		AddHint(Events.EVENT_ID_C1A1_SUITCASES, "hints/hint_0");
		AddHint(Events.EVENT_ID_C1A1_BELL_RUNG, "hints/hint_1");
		AddHint(Events.EVENT_ID_C1A1_BASEMENT_UNLOCKED, "hints/hint_2");
		AddHint(Events.EVENT_ID_C1A2_VASE_FILLED, "hints/hint_3");
		AddHint(Events.EVENT_ID_C1A2_FIREPLACE, "hints/hint_4");
		AddHint(Events.EVENT_ID_C1A2_STOVE, "hints/hint_5");
		AddHint(Events.EVENT_ID_C1A2_FLOORBOARDS, "hints/hint_6");
		AddHint(Events.EVENT_ID_C1A2_LOCKBOX_OPEN, "hints/hint_7");
		AddHint(Events.EVENT_ID_C1A3_SHED_UNLOCKED, "hints/hint_8");

		UnlockHint(m_currentHintIndex);

		// Hints whose events are saved as complete are completed again, in story order.
		for (int i = 0; i < m_hints.Count; i++) {
			if (Model.Instance.IsEventComplete(m_hints[i].requiredEventIdentifier)) {
				HintComplete(i);
			}
		}

		EventManager.Instance.AddListener (OnGameEvent);
	}

	void AddHint(string _eventId, string _hintImagePath) {

		// hintIcons is indexed by this position, so it needs at least as many sprites as there are
		// hints.
		int hintIndex = m_hints.Count;

		// A hint whose event is already complete starts unlocked and shows its real icon.
		bool unlocked = Model.Instance.IsEventComplete(_eventId);

		GameObject button = GameObject.Instantiate(hintButtonPrefab);
		button.transform.SetParent(hintButtonContainer);

		GameButton gameButton = button.GetComponent<GameButton>();
		gameButton.buttonID = hintIndex;
		gameButton.onPressedIndex = OnHintPressed;
		gameButton.SetIcon(unlocked ? hintIcons[hintIndex] : hintUnavailableIcon);

		Hint hint = new Hint(_eventId, _hintImagePath, hintIcons[hintIndex], gameButton, unlocked);
		m_hints.Add(hint);
	}
	void OnHintPressed(int _index) {
		Utils.Log("OnHintPressed: " + _index.ToString());

		Hint hint = m_hints[_index];
		if (hint.unlocked)
        {
            SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
            hintImage.sprite = Resources.Load<Sprite>(hint.hintImagePath);
			hintWindow.SetActive(true);
		}
	}
	public void OnClosePressed() {
		Utils.Log("OnClosePressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        m_animator.SetBool("show", false);
	}
	public void OnHintWindowClosePressed() {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        hintWindow.SetActive(false);
	}

	public void OnGameEvent(GameEvent _event) {
		if (_event.eventType == GameEvent.GameEventType.EVENT_EVENT_COMPLETE) {
			Utils.Log("HintSystem - OnGameEvent");

			// check against all hints
			for (int i = 0; i < m_hints.Count; i++) {
				// Stops at the first hint with a matching identifier, so each hint needs a unique
				// identifier to be reached.
				if (m_hints[i].requiredEventIdentifier == _event.entity) {
					HintComplete(i);
					return;
				}
			}
		}
	}

	void HintComplete(int _index) {
		Hint hint = m_hints[_index];

		// A hint completes once.
		if (hint.complete) {
			return;
		}
		hint.complete = true;

		if (!hint.unlocked) {
			hint.unlocked = true;
			// iconSprite is the same hintIcons entry that UnlockHint uses, stored when the hint
			// was created.
			hint.gameButton.SetIcon(hint.iconSprite);
		}

		// An alpha of 0.4 marks the hint as done but leaves it visible.
		hint.gameButton.SetIconAlpha(0.4f);
		m_hints[_index] = hint;

		// set hint to be in button, in order it happened
		hint.gameButton.transform.SetSiblingIndex(m_currentHintIndex);

		// unlock the hint after this one, and increment
		if (_index + 1 < m_hints.Count) {
			UnlockHint(_index + 1);
		} 

		m_currentHintIndex++;
	}

	void UnlockHint(int _index) {
		Hint hint = m_hints[_index];

		if (!hint.unlocked) {
			hint.unlocked = true;
			hint.gameButton.SetIcon(hintIcons[_index]);
			m_hints[_index] = hint;
		}
	}

	struct Hint {
		public string requiredEventIdentifier;
		public string hintImagePath;
		public GameButton gameButton;
		public Sprite iconSprite;
		public bool unlocked;
		public bool complete;

		public Hint(string _requiredEventIdentifier, string _hintImagePath, Sprite _sprite, GameButton _button, bool _unlocked) {
			requiredEventIdentifier = _requiredEventIdentifier;
			hintImagePath = _hintImagePath;
			iconSprite = _sprite;
			gameButton = _button;
			unlocked = _unlocked;
			complete = false;
		}
	}
}
