/*
 * Shows a speaker's name and a list of dialogue lines, revealing each line a character at a time
 * and moving on when clicked. Show starts a sequence, Update does the work for the current state,
 * and HandleClick either finishes the line being revealed or moves to the next one. The
 * OnAnimation methods continue the flow once the show and hide animations end. All methods share
 * m_state and the line and character indices. After the last line the box dims into the background
 * state and fires the complete callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CinematicDialogueBox : MonoBehaviour
{
    public Text txtName;
    public Text txtDialogue;

    /// <summary>
    /// Starts at HIDDEN as the enum default. Only SHOW and HIDE drive the animator and BACKGROUND
    /// dims the text; the other states only change how Update and HandleClick behave.
    /// </summary>
    enum State { HIDDEN, SHOW, TALKING, WAITING_ON_INPUT, BACKGROUND, HIDE };
    State m_state;

    Animator m_animator;

    List<string> m_dialogue;
    /// <summary>
    /// Index of the next entry to read from m_dialogue, not of the line on screen, because NextLine
    /// increments it after reading.
    /// </summary>
    int m_currentDialogueIndex;
    /// <summary>
    /// Starts empty so HandleClick and UpdateBackground can read Length before any line has been
    /// loaded.
    /// </summary>
    string m_currentDialogue = string.Empty;
    /// <summary>
    /// Number of characters shown so far; once the reveal is done it sits one past the line's
    /// length.
    /// </summary>
    int m_currentDialogueTextIndex;

    Timer m_dialogueTimer = new Timer(0.005f);

    OnCallback m_completeCallback;

    void Awake()
    {
        txtName.text = string.Empty;
        txtDialogue.text = string.Empty;

        m_animator = GetComponent<Animator>();
    }

    public void Initiailize(OnCallback _completeCallback)
    {
        m_completeCallback = _completeCallback;
    }

    public void Show ( List<string> _dialogue, string _name, Color _nameColour )
    {
        m_dialogue = _dialogue;
        txtName.text = _name;
        txtName.color = _nameColour;

        txtDialogue.text = string.Empty;
        m_currentDialogueIndex = 0;
        m_currentDialogueTextIndex = 0;
        m_dialogueTimer.Reset();
        // Undoes the dimming that BACKGROUND left from an earlier sequence.
        SetAlpha(txtName, 1f);
        SetAlpha(txtDialogue, 1f);

        // If the box is hidden or hiding, the first line waits for the show animation to finish;
        // otherwise the box is already up and the first line starts at once.
        if ( m_state == State.HIDDEN || m_state == State.HIDE )
        {
            SetState(State.SHOW);
        }
        else
        {
            NextLine();
        }
    }

    public void Close()
    {
        SetState(State.HIDE);
    }

    public void ForceBackground ()
    {
        // Applies only while a line is in progress. The reveal goes on dimmed, and from then on
        // HandleClick ignores clicks.
        if ( m_state == State.TALKING || m_state == State.WAITING_ON_INPUT )
        {
            SetState(State.BACKGROUND);
        }
    }

    public void HandleClick()
    {
        if ( m_state == State.TALKING )
        {
            // Skips the rest of the reveal by jumping straight to the full line.
            m_currentDialogueTextIndex = m_currentDialogue.Length;
            txtDialogue.text = m_currentDialogue;
            SetState(State.WAITING_ON_INPUT);
        }
        else if ( m_state == State.WAITING_ON_INPUT )
        {
            NextLine();
        }
    }

    void Update()
    {
        switch ( m_state )
        {
            case State.TALKING:
                UpdateTalking();
            break;
            case State.WAITING_ON_INPUT:
                UpdateWaitingOnInput();
                break;
            case State.BACKGROUND:
                UpdateBackground();
                break;
        }
    }

    void UpdateTalking()
    {
        if ( m_dialogueTimer.Update( Time.deltaTime ))
        {
            m_dialogueTimer.Reset();
            // Shows the first index characters, then advances the index. For the line "Hi" the
            // ticks show "", "H" and "Hi", after which the index is 3, which is greater than the
            // length of 2.
            txtDialogue.text = m_currentDialogue.Substring(0, m_currentDialogueTextIndex++);
            if ( m_currentDialogueTextIndex > m_currentDialogue.Length )
            {
                SetState(State.WAITING_ON_INPUT);
            }
        }
    }

    void UpdateWaitingOnInput()
    {
    }

    void UpdateBackground ()
    {
        // Keeps revealing the current line while dimmed. The length check stops it once the line
        // is complete, including after the last line, where NextLine left the index past the end.
        if (m_currentDialogueTextIndex <= m_currentDialogue.Length && m_dialogueTimer.Update(Time.deltaTime))
        {
            m_dialogueTimer.Reset();
            txtDialogue.text = m_currentDialogue.Substring(0, m_currentDialogueTextIndex++);
        }
    }

    void NextLine()
    {
        // All lines are used up, so the box dims instead of hiding and the caller decides whether
        // to call Close.
        if ( m_currentDialogueIndex >= m_dialogue.Count )
        {
            SetState(State.BACKGROUND);
            if ( m_completeCallback != null )
            {
                m_completeCallback.Invoke();
            }
        }
        else
        {
            // Each entry in m_dialogue is passed to LocalizationManager, and the box shows
            // whatever string it returns.
            m_currentDialogue = LocalizationManager.Instance.GetLocalString(m_dialogue[ m_currentDialogueIndex++ ]);
            m_currentDialogueTextIndex = 0;
            m_dialogueTimer.Reset();

            txtDialogue.text = string.Empty;
            SetState(State.TALKING);
        }
    }

    public void OnAnimationShowComplete()
    {
        SetAlpha(txtName, 1f);
        SetAlpha(txtDialogue, 1f);

        NextLine();
    }

    public void OnAnimationHideComplete()
    {
        // Going back to HIDDEN makes the next Show play the show animation again.
        SetState(State.HIDDEN);
    }

    void SetState ( State _state )
    {
        m_state = _state;
        switch (m_state)
        {
            case State.HIDDEN:
            {
                break;
            }
            case State.SHOW:
            {
                m_animator.SetBool("show", true);
                break;
            }
            case State.TALKING:
            {
                break;
            }
            case State.BACKGROUND:
            {
                SetAlpha(txtName, 0.25f);
                SetAlpha(txtDialogue, 0.25f);
                break;
            }
            case State.WAITING_ON_INPUT:
            {
                break;
            }
            case State.HIDE:
            {
                m_animator.SetBool("show", false);
                break;
            }
        }
    }

    void SetAlpha ( Text _text, float _alpha )
    {
        Color colour = _text.color;
        colour.a = _alpha;
        _text.color = colour;
    }
}
