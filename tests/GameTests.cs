/*
 * Drives the in-game scene c1a1_start through messages, frames and input flags, then reads the
 * resulting objects, animator triggers and printed lines. Each test loads the scene with Load,
 * pokes components with Send or direct calls, and checks what Find, Get and m_output return.
 * Model.Instance keeps completed events, audio switches and inventory across a Load within a test,
 * so state set before Load shapes what the scene builds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The in-game jobs, on the example's in-game screen.
/// </summary>
public class GameTests : TestBase
{
    /// <summary>
    /// Cloned hint buttons are found by name in Engine.objects; HintIcon indexes this list, whose
    /// order differs from the child order under hint_buttons, as the reorder checks show.
    /// </summary>
    static List<GameObject> HintButtons { get { return Engine.objects.FindAll(o => o.name == "hint_button(Clone)"); } }

    /// <summary>
    /// The icon is the button's first child; its sprite name and alpha show whether a hint is
    /// unavailable, open or done.
    /// </summary>
    static Image HintIcon(int _index)
    {
        return HintButtons[_index].transform.GetChild(0).GetComponent<Image>();
    }

    [Fact]
    public void HintsUnlockInStoryOrderAndOpen()
    {
        Load("c1a1_start");
        // On a fresh save, hint 0 is open and hint 1 shows the unavailable sprite.
        Assert.Equal("hint_icon_0", HintIcon(0).sprite.name);
        Assert.Equal("hint_unavailable", HintIcon(1).sprite.name);
        // Pressing a locked hint does not open the window.
        HintButtons[1].SendMessage("OnPressed");
        Assert.False(Find("hint_window").activeSelf);

        // Completing an event again changes nothing.
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_SUITCASES);
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_SUITCASES);
        // The suitcases event finishes hint 0, dimming its icon to alpha 0.4, and unlocks hint 1,
        // whose press now opens the window with hint 1's picture.
        Assert.Equal(0.4f, HintIcon(0).color.a);
        Assert.Equal("hint_icon_1", HintIcon(1).sprite.name);
        HintButtons[1].SendMessage("OnPressed");
        Assert.True(Find("hint_window").activeSelf);
        Assert.Equal("hints/hint_1", Get<Image>("hint_image").sprite.name);

        // Closing the window and closing the hint system are separate steps: the first hides
        // hint_window, the second clears the animator's show flag.
        Send("hint_system", "OnHintWindowClosePressed");
        Assert.False(Find("hint_window").activeSelf);
        Send("hint_system", "OnClosePressed");
        Assert.False(Get<Animator>("hint_system").bools["show"]);

        // The next event in the chain opens the next hint, here bell rung unlocking hint 2.
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_BELL_RUNG);
        Assert.Equal("hint_icon_2", HintIcon(2).sprite.name);
    }

    [Fact]
    public void HintsFromTheSaveAndOutOfOrder()
    {
        // Events completed before the scene loads are read back on Load: hint 1 is done at alpha
        // 0.4, hint 2 is open at full alpha and hint 3 is still unavailable.
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_SUITCASES);
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_BELL_RUNG);
        Load("c1a1_start");
        Assert.Equal("hint_icon_1", HintIcon(1).sprite.name);
        Assert.Equal(0.4f, HintIcon(1).color.a);
        Assert.Equal("hint_icon_2", HintIcon(2).sprite.name);
        Assert.Equal(1f, HintIcon(2).color.a);
        Assert.Equal("hint_unavailable", HintIcon(3).sprite.name);

        // A later hint's event completes it and unlocks the one after it, once; the chain before it holds.
        Model.Instance.EventComplete(Events.EVENT_ID_C1A2_FIREPLACE);
        EventManager.Instance.SendEvent(new GameEvent(GameEvent.GameEventType.EVENT_EVENT_COMPLETE, Events.EVENT_ID_C1A2_FIREPLACE));
        Assert.Equal("hint_icon_4", HintIcon(4).sprite.name);
        Assert.Equal("hint_unavailable", HintIcon(3).sprite.name);
        Assert.Equal("hint_icon_5", HintIcon(5).sprite.name);
        // Sibling order under hint_buttons changes as hints unlock: button 4 sits at child 2 here,
        // and after the basement event button 2 sits at child 3.
        Assert.Same(HintButtons[4].transform, Find("hint_buttons").transform.GetChild(2));
        // Only the basement event fills the gap before hint 4 by unlocking hint 3.
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_BASEMENT_UNLOCKED);
        Assert.Equal("hint_icon_3", HintIcon(3).sprite.name);
        Assert.Same(HintButtons[2].transform, Find("hint_buttons").transform.GetChild(3));
    }

    [Fact]
    public void PointsOfInterestAfterAnAdUntilTheyRunOut()
    {
        // Marking ads as initialised makes Advertisement.IsReady true, so the points-of-interest
        // press gets a finished ad and sets the hint menu's hide trigger; the hide completion then
        // prints its closed callback.
        Advertisement.isInitialized = true;
        Load("c1a1_start");
        Send("hint_menu", "OnPointsOfInterestPressed");
        Assert.Equal("hide", Get<Animator>("hint_menu").lastTrigger);
        Send("hint_menu", "OnAnimationHideComplete");
        Assert.Contains("callback: hint menu closed", m_output);

        // After the reload the button is locked and its label carries a count of 60; Frames(60,
        // 1f) runs that down, re-enabling the button and dropping the count from the label.
        Load("c1a1_start");
        Assert.False(Get<Button>("btn_points_of_interest").interactable);
        Assert.Equal("POINTS OF INTEREST (60)", Get<Text>("txt_points_of_interest").text);
        Frames(60, 1f);
        Assert.True(Get<Button>("btn_points_of_interest").interactable);
        Assert.Equal("POINTS OF INTEREST", Get<Text>("txt_points_of_interest").text);
    }

    [Fact]
    public void WalkthroughMutesAudioUntilTheVideoCloses()
    {
        // Chapter 1 act 2 is saved, so the walkthrough address ends in c1a2; with ads ready, the
        // press both mutes music and sound effects and opens the web view.
        Model.Instance.LoadAct(1, 2);
        Advertisement.isInitialized = true;
        Send("hint_menu", "OnWalkthroughPressed");
        Assert.False(Model.Instance.IsMusicEnabled());
        Assert.False(Model.Instance.IsSFXEnabled());
        Assert.Equal("https://example.com/walkthrough/c1a2", Get<UniWebView>("UniWebView").url);

        // The web view's close button destroys it, turns both audio switches back on and hides the
        // hint menu.
        Send("UniWebView", "CloseButtonPressed");
        Assert.Null(Find("UniWebView"));
        Assert.True(Model.Instance.IsMusicEnabled());
        Assert.True(Model.Instance.IsSFXEnabled());
        Assert.Equal("hide", Get<Animator>("hint_menu").lastTrigger);
    }

    [Fact]
    public void WalkthroughRestoresAudioWhenTheAdFails()
    {
        // Sound effects are off beforehand and ads are not initialised, so IsReady is false and no
        // web view opens; music comes back on while sound effects stay off, as the user left them.
        Model.Instance.ToggleSFX();
        Load("c1a1_start");
        Send("hint_menu", "OnWalkthroughPressed");
        Assert.Null(Find("UniWebView"));
        Assert.True(Model.Instance.IsMusicEnabled());
        Assert.False(Model.Instance.IsSFXEnabled());
        // The second AudioSource on SoundManager, the one MenuTests finds playing music, is left
        // unmuted.
        Assert.False(Find("SoundManager").GetComponents<AudioSource>()[1].mute);
    }

    [Fact]
    public void DialogueTypesLinesAndDimsAfterTheLast()
    {
        Load("c1a1_start");
        Text dialogue = Get<Text>("txt_dialogue");
        // A click before the show animation completes leaves the text empty.
        Send("dialogue_box", "HandleClick");
        Assert.Equal("", dialogue.text);

        Send("dialogue_box", "OnAnimationShowComplete");
        // Typing adds one character per frame, so three frames give "Hel"; a click mid-line
        // finishes it, and the next click starts the following line, which twenty frames type out
        // in full.
        Frames(3);
        Assert.Equal("Hel", dialogue.text);
        Send("dialogue_box", "HandleClick");
        Assert.Equal("Hello there.", dialogue.text);
        Send("dialogue_box", "HandleClick");
        Frames(20);
        Assert.Equal("Mind the step.", dialogue.text);
        Assert.DoesNotContain("callback: dialogue complete", m_output);

        // The first click past the last line raises the completion callback and dims the text to
        // alpha 0.25; the second click raises nothing more.
        Send("dialogue_box", "HandleClick");
        Send("dialogue_box", "HandleClick");
        Assert.Single(m_output.FindAll(l => l == "callback: dialogue complete"));
        Assert.Equal(0.25f, dialogue.color.a);
        // Close clears the animator's show flag.
        Get<CinematicDialogueBox>("dialogue_box").Close();
        Assert.False(Get<Animator>("dialogue_box").bools["show"]);
    }

    [Fact]
    public void FadeRunsItsCallbacksAndLeaves()
    {
        Load("c1a1_start");
        // Each fade animation end prints its own callback.
        Send("fade", "OnAnimationFadeInComplete");
        Assert.Contains("callback: fade in complete", m_output);
        Send("fade", "FadeOut");
        Assert.Equal("fade_out", Get<Animator>("fade").lastTrigger);
        // The reference is taken before the fade-out completes, since the fade object then leaves
        // Engine.objects and Find could no longer return it.
        GameObject fade = Find("fade");
        Send("fade", "OnAnimationFadeOutComplete");
        Assert.Contains("callback: fade out complete", m_output);
        Assert.DoesNotContain(fade, Engine.objects);
    }

    [Fact]
    public void ZoomHidesOnATapOnlyOnceShown()
    {
        Load("c1a1_start");
        // The zoom mask's material starts at alpha 0.1.
        Assert.Equal(0.1f, Get<SpriteMask>("zoom").material.color.a);
        // A tap before the show animation completes sets no trigger; after it, a tap sets hide,
        // and the hide completion removes the zoom object.
        Send("zoom_background", "OnMouseDown");
        Send("zoom_background", "OnMouseUp");
        Assert.Null(Get<Animator>("zoom").lastTrigger);

        Send("zoom", "OnAnimationShowComplete");
        Send("zoom_background", "OnMouseDown");
        Send("zoom_background", "OnMouseUp");
        Assert.Equal("hide", Get<Animator>("zoom").lastTrigger);
        Send("zoom", "OnAnimationHideComplete");
        Assert.Null(Find("zoom"));
    }

    [Fact]
    public void ColliderClicksOnlyWhenPressedReleasedOnItAndFree()
    {
        Load("c1a1_start");
        // A press and release on the collider prints one click.
        Send("collider", "OnMouseDown");
        Send("collider", "OnMouseUp");
        Assert.Single(m_output.FindAll(l => l == "callback: click 7"));

        // Pressed elsewhere: enter, no click.
        Input.mouseHeld = true;
        // mouseHeld stands for a press begun off the collider, and it is cleared straight after so
        // later presses start clean.
        Send("collider", "OnMouseEnter");
        Send("collider", "OnMouseUp");
        Input.mouseHeld = false;
        Assert.Contains("callback: enter", m_output);

        // Out and back in during the press still clicks; out at release does not.
        Send("collider", "OnMouseDown");
        Send("collider", "OnMouseExit");
        Send("collider", "OnMouseEnter");
        Assert.Contains("callback: re-enter", m_output);
        Send("collider", "OnMouseUp");
        Send("collider", "OnMouseDown");
        Send("collider", "OnMouseExit");
        Send("collider", "OnMouseUp");
        // Of the three presses since the first click, only the one released on the collider after
        // leaving and coming back counts, so the total reaches 2, not 4.
        Assert.Equal(2, m_output.FindAll(l => l == "callback: click 7").Count);

        // Not while the camera scrolls, nor over UI.
        ScrollingCamera.isScrolling = true;
        Send("collider", "OnMouseDown");
        Send("collider", "OnMouseUp");
        ScrollingCamera.isScrolling = false;
        // The pointer-over-UI flag blocks clicks as a scroll does, so the count stays at 2.
        EventSystem.current.SetPointerOverUI(true);
        Send("collider", "OnMouseDown");
        Send("collider", "OnMouseUp");
        Assert.Equal(2, m_output.FindAll(l => l == "callback: click 7").Count);
    }

    [Fact]
    public void CameraDragScrollsWithinBoundsAndBlocksClicks()
    {
        // Scrolling is switched on, then a drag starts at x 500.
        ScrollingCamera.scrollingEnabled = true;
        Load("c1a1_start");
        Input.mousePosition = new Vector3(500f, 0f);
        Input.mouseDown = Input.mouseHeld = true;
        Frames(1);
        // A five-pixel move is not yet a scroll.
        Input.mousePosition = new Vector3(495f, 0f);
        Frames(1);
        Assert.False(ScrollingCamera.isScrolling);

        // A drag to x 300, 200 pixels from the start, starts scrolling and puts the camera at x 2;
        // dragging far on to x -5000 stops it at x 10, the bound.
        Input.mousePosition = new Vector3(300f, 0f);
        Frames(1);
        Assert.True(ScrollingCamera.isScrolling);
        Assert.Equal(2f, Find("camera").transform.position.x, 3);
        Input.mousePosition = new Vector3(-5000f, 0f);
        Frames(1);
        Assert.Equal(10f, Find("camera").transform.position.x, 3);

        // Releasing the mouse ends the scroll.
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Frames(1);
        Assert.False(ScrollingCamera.isScrolling);
    }

    [Fact]
    public void ClueHidesOnAClickOnceShown()
    {
        Load("c1a1_start");
        // A click before the clue's show animation completes sets no trigger; after it, a click
        // sets hide and the hide completion removes the clue.
        Input.mouseDown = true;
        Frames(1);
        Assert.Null(Get<Animator>("clue").lastTrigger);
        Send("clue", "OnAnimationShowComplete");
        Input.mouseDown = true;
        Frames(1);
        Assert.Equal("hide", Get<Animator>("clue").lastTrigger);
        Send("clue", "OnAnimationHideComplete");
        Assert.Null(Find("clue"));
    }

    [Fact]
    public void GenericPopupClosesAndCallsBackOnce()
    {
        Load("c1a1_start");
        // The popup's description and button text are filled by Load, and Escape sets its hide
        // trigger.
        Assert.Equal("A generic pop-up.", Get<Text>("txt_description").text);
        Assert.Equal("OKAY", Get<Text>("txt_button").text);
        Key(KeyCode.Escape);
        Assert.Equal("hide", Get<Animator>("popup").lastTrigger);

        // Two hide completions give exactly one closed and one confirmed line, in that order, and
        // the popup is gone.
        GenericPopup popup = Get<GenericPopup>("popup");
        popup.OnAnimationHideComplete();
        popup.OnAnimationHideComplete();
        Assert.Equal(new[] { "callback: popup closed", "callback: popup confirmed" }, m_output.FindAll(l => l.StartsWith("callback: popup")));
        Assert.Null(Find("popup"));
    }

    [Fact]
    public void GameButtonAndCheckbox()
    {
        // A bare object carrying an image, a button and a checkbox, built outside any scene.
        GameObject gameObject = Scenes.Root("button", typeof(Image), typeof(GameButton), typeof(GameCheckbox));
        GameButton button = gameObject.GetComponent<GameButton>();
        List<int> pressed = new List<int>();
        button.buttonID = 4;
        button.onPressed = () => pressed.Add(-1);
        button.onPressedIndex = pressed.Add;
        button.icon = gameObject.GetComponent<Image>();
        // OnPressed calls onPressed first, then onPressedIndex with buttonID, giving -1 then 4.
        button.OnPressed();
        Assert.Equal(new[] { -1, 4 }, pressed);

        Sprite sprite = new Sprite();
        button.SetIcon(sprite);
        button.SetIconAlpha(0.5f);
        Assert.Same(sprite, button.icon.sprite);
        Assert.Equal(0.5f, button.icon.color.a);

        GameCheckbox checkbox = gameObject.GetComponent<GameCheckbox>();
        checkbox.spriteOn = sprite;
        // The checkbox writes to the same Image the button uses; with no off sprite set,
        // SetSprite(false) leaves it null, and SetSprite(true) restores spriteOn.
        checkbox.SetSprite(false);
        Assert.Null(button.icon.sprite);
        checkbox.SetSprite(true);
        Assert.Same(sprite, button.icon.sprite);
    }

    [Fact]
    public void KidsroomUsesTheSuitcasesOnce()
    {
        // With both suitcases and the key saved, loading the scene takes both suitcases out and
        // keeps the key; with only one suitcase, nothing is taken.
        PlayerPrefs.SetString("inventory", "item_suitcase_sam,item_key,item_suitcase_luke");
        Model.Instance.Load();
        Load("c1a1_start");
        Assert.Equal("item_key", PlayerPrefs.GetString("inventory"));

        PlayerPrefs.SetString("inventory", "item_suitcase_sam");
        Model.Instance.Load();
        Load("c1a1_start");
        Assert.Equal("item_suitcase_sam", PlayerPrefs.GetString("inventory"));
    }

    [Fact]
    public void HuntShotFiresAndCallsBack()
    {
        Load("c1a1_start");
        // PlayGunshot plays the gunshot sound, and the animation end prints its callback.
        Send("hunt_shot", "PlayGunshot");
        Assert.Contains("sound: audio/sfx_gunshot", m_output);
        Send("hunt_shot", "OnAnimationComplete");
        Assert.Contains("callback: hunt shot complete", m_output);
    }
}
