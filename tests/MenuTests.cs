/*
 * Drives the main menu scene through Send, Key and Frames and checks animator triggers, active
 * buttons, labels, scene changes and recorded Android and platform calls. Store receipts, the
 * saved chapter and act, remote settings values and the Mainmenu flags are set before Load and
 * decide which buttons, chapters and pop-ups the scene shows. Screen changes run in two steps, a
 * trigger and then its animation completion, so tests send both.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main menu's jobs, through Mainmenu as the example's scene joins it.
/// </summary>
public class MenuTests : TestBase
{
    /// <summary>
    /// Both animators are looked up on each use, so they follow the current scene after a reload.
    /// </summary>
    static Animator MenuAnimator { get { return Get<Animator>("mainmenu"); } }
    static Animator ChapterAnimator { get { return Get<Animator>("chapters"); } }

    [Fact]
    public void StartSetsUpTheMenu()
    {
        // Music started before the menu loads keeps playing on the same track at volume 1 after
        // twelve frames, and the second music track stays silent.
        SoundManager.Instance.PlayMusic("music/music_outside", 1, 1f, true);
        Load("mainmenu");
        Frames(12);

        AudioSource[] tracks = Find("SoundManager").GetComponents<AudioSource>().ToArray();
        Assert.True(tracks[1].isPlaying && tracks[1].clip.name == "music/music_outside" && tracks[1].volume == 1f);
        Assert.False(tracks[2].isPlaying);
        // With no receipts and no saved game, the VIP and shop buttons show and continue is
        // hidden.
        Assert.True(Find("btn_vip").activeSelf);
        Assert.False(Find("btn_continue").activeSelf);
        Assert.True(Find("btn_shop").activeSelf);
        Assert.True(Advertisement.isInitialized);
        Assert.Equal("CHAPTER 1", Get<Text>("txt_chapter").text);
        Assert.Equal("SAVE 25% WITH VIP", Get<Text>("txt_vip_saving").text);
        // Starting the menu activates Google Play Games, which makes PlayGamesPlatform the active
        // social platform.
        Assert.True(Model.Instance.IsGooglePlayServicesActivated());
        Assert.IsType<PlayGamesPlatform>(Social.Active);
    }

    [Fact]
    public void StartFollowsTheSavePurchasesAndPlatform()
    {
        Application.platform = RuntimePlatform.LinuxPlayer;
        // A VIP receipt and a saved act together flip all three buttons: continue shows, VIP and
        // shop hide.
        Store.SetReceipt(IAP.PRODUCT_VIP, true);
        Model.Instance.LoadAct(1, 2);
        Load("mainmenu");

        Assert.True(Find("btn_continue").activeSelf);
        Assert.False(Find("btn_vip").activeSelf);
        Assert.False(Find("btn_shop").activeSelf);
    }

    [Fact]
    public void PlayShowsTheChaptersAndBackReturns()
    {
        Load("mainmenu");
        // The press sets the outgoing animator's hide trigger, and its completion, named "hide",
        // sets show on the other.
        Send("menu", "OnPlayPressed");
        Assert.Equal("hide", MenuAnimator.lastTrigger);
        Send("mainmenu", "OnAnimationComplete", "hide");
        Assert.Equal("show", ChapterAnimator.lastTrigger);

        Key(KeyCode.Escape);
        Assert.Equal("hide", ChapterAnimator.lastTrigger);
        Send("chapters", "OnAnimationComplete", "hide");
        Assert.Equal("show", MenuAnimator.lastTrigger);
        // Escape on the chapter screen goes back to the menu and makes no Android call.
        Assert.Empty(AndroidJavaObject.calls);
    }

    [Fact]
    public void ChapterScreenFollowsProgressAndPurchases()
    {
        Load("mainmenu");
        // Chapter 1 at start: act 1 is playable, act 2 locked, with no shop button or lock text.
        Assert.True(Find("btn_act1").activeSelf);
        Assert.True(Get<Button>("btn_act1").interactable);
        Assert.False(Get<Button>("btn_act2").interactable);
        Assert.False(Find("btn_chapter_shop").activeSelf);
        Assert.False(Find("txt_chapter_locked").activeSelf);

        // Chapter 2, neither bought nor reached.
        Send("chapter_scroll", "OnNextPressed");
        Assert.Equal("CHAPTER 2", Get<Text>("txt_chapter").text);
        Assert.False(Find("btn_act1").activeSelf);
        Assert.True(Find("btn_chapter_shop").activeSelf);
        Assert.False(Find("txt_chapter_locked").activeSelf);

        // Bought, not reached.
        Store.SetReceipt(IAP.GetChapterProductID(2), true);
        // Stepping back and forward redraws chapter 2, now bought but not reached, showing the
        // lock text instead of the shop.
        Send("chapter_scroll", "OnPreviousPressed");
        Send("chapter_scroll", "OnNextPressed");
        Assert.False(Find("btn_act1").activeSelf);
        Assert.False(Find("btn_chapter_shop").activeSelf);
        Assert.True(Find("txt_chapter_locked").activeSelf);
        Assert.Equal("FINISH CHAPTER 1 TO UNLOCK", Get<Text>("txt_chapter_locked").text);

        // Reached: its first act only; every act of the chapter before.
        Model.Instance.SetCurrentChapter(2);
        // Chapter 2 reached: act 1 shows and act 2 stays locked; back on chapter 1, act 3 is
        // playable.
        Send("chapter_scroll", "OnNextPressed");
        Send("chapter_scroll", "OnPreviousPressed");
        Assert.True(Find("btn_act1").activeSelf);
        Assert.False(Get<Button>("btn_act2").interactable);
        Send("chapter_scroll", "OnPreviousPressed");
        Assert.True(Get<Button>("btn_act3").interactable);

        // VIP enables chapter 3 too.
        Assert.Equal("chapter_locked", Get<Image>("thumbnail_3").sprite.name);
        // After the VIP receipt, UpdateThumbnailSprites switches chapter 3's thumbnail from the
        // locked sprite to its own.
        Store.SetReceipt(IAP.PRODUCT_VIP, true);
        Get<ChapterScroll>("chapter_scroll").UpdateThumbnailSprites();
        Assert.Equal("chapter_3", Get<Image>("thumbnail_3").sprite.name);
    }

    [Fact]
    public void ActsLoadTheirScenes()
    {
        // A saved key and a completed event are wiped when act 1 starts, and act 1 opens its intro
        // cinematic scene rather than c1a1_start.
        PlayerPrefs.SetString("inventory", "item_key");
        Model.Instance.Load();
        Model.Instance.EventComplete(Events.EVENT_ID_C1A1_SUITCASES);
        Load("mainmenu");
        Send("menu", "OnAct1Pressed");
        Assert.Equal("c1a1_intro", SceneManager.GetActiveScene().name);
        Assert.False(Model.Instance.IsEventComplete(Events.EVENT_ID_C1A1_SUITCASES));
        Assert.Equal("", PlayerPrefs.GetString("inventory"));

        Load("mainmenu");
        Send("menu", "OnAct3Pressed");
        Assert.Equal("c1a3_start", SceneManager.GetActiveScene().name);
        // Saved numbers run one below the pressed ones: act 3 saves act 2 and chapter 2 saves
        // chapter 1, while the scenes load as c1a3_start and c2a2_start.
        Assert.Equal(2, Model.Instance.GetSavedAct());

        Load("mainmenu");
        Send("chapter_scroll", "OnNextPressed");
        Send("menu", "OnAct2Pressed");
        Assert.Equal("c2a2_start", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Model.Instance.GetSavedChapter());
    }

    [Fact]
    public void ContinueLoadsTheContinuePoint()
    {
        // Continue opens the start scene of the saved act, chapter 1 act 2.
        Model.Instance.LoadAct(1, 2);
        Load("mainmenu");
        Send("menu", "OnContinuePressed");
        Assert.Equal("c1a2_start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SettingsToggleMusicAndSoundAndClose()
    {
        Load("mainmenu");
        Send("menu", "OnSettingsPressed");
        // Both switches start on; pressing them turns music and sound effects off, mutes the music
        // track and swaps both check sprites to off.
        Assert.Equal("chk_music_on", Get<Image>("chk_music").sprite.name);

        Send("settings_menu(Clone)", "OnMusicPressed");
        Send("settings_menu(Clone)", "OnSFXPressed");
        Assert.False(Model.Instance.IsMusicEnabled());
        Assert.False(Model.Instance.IsSFXEnabled());
        Assert.True(Find("SoundManager").GetComponents<AudioSource>()[1].mute);
        Assert.Equal("chk_music_off", Get<Image>("chk_music").sprite.name);
        Assert.Equal("chk_sfx_off", Get<Image>("chk_sfx").sprite.name);

        // Escape closes the pop-up, silently now, not the menu; once it has gone, the menu takes
        // Escape again.
        m_output.Clear();
        // Output was just cleared, so the button-sound check covers only this Escape.
        Key(KeyCode.Escape);
        Assert.Equal("hide", Get<Animator>("settings_menu(Clone)").lastTrigger);
        Assert.DoesNotContain("sound: audio/sfx_button_press", m_output);
        Assert.Empty(AndroidJavaObject.calls);
        // After the hide completion removes the pop-up, Escape reaches the menu and moves the
        // Android task to the back.
        Send("settings_menu(Clone)", "OnAnimationHideComplete");
        Assert.Null(Find("settings_menu(Clone)"));
        Key(KeyCode.Escape);
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)", AndroidJavaObject.calls);
    }

    [Fact]
    public void ShopPurchaseIsRefusedAndClosingRefreshes()
    {
        Load("mainmenu");
        Send("chapter_scroll", "OnNextPressed");
        Send("menu", "OnChapterShopPressed");
        // The store refuses every purchase, so chapter 2 stays disabled.
        Send("shop_menu(Clone)", "OnBuyPressed", IAP.GetChapterProductID(2));
        Assert.Contains("store: purchase of chapter2 refused", m_output);
        Assert.False(Model.Instance.IsChapterEnabled(2));

        // As if the store had answered otherwise, so the close is seen to refresh.
        Store.SetReceipt(IAP.GetChapterProductID(2), true);
        Send("shop_menu(Clone)", "OnBackPressed");
        Send("shop_menu(Clone)", "OnAnimationHideComplete");
        // Closing the shop redraws the chapter screen from the receipts: chapter 2's thumbnail
        // shows and its shop button hides.
        Assert.Equal("chapter_2", Get<Image>("thumbnail_2").sprite.name);
        Assert.False(Find("btn_chapter_shop").activeSelf);

        Send("menu", "OnShopPressed");
        // The VIP purchase is refused too, leaving IsVIP false.
        Send("shop_menu(Clone)", "OnBuyPressed", IAP.PRODUCT_VIP);
        Assert.False(Model.Instance.IsVIP());
    }

    [Fact]
    public void CreditsOpenAndCloseAndEndTheGameOnce()
    {
        Load("mainmenu");
        Send("menu", "OnCreditsPressed");
        Send("credits_menu(Clone)", "OnBackPressed");
        Send("credits_menu(Clone)", "OnAnimationHideComplete");
        Assert.Null(Find("credits_menu(Clone)"));

        // With an end-screen value in remote settings, two credits runs show the end
        // cross-promotion only the first time, after which the model records it as shown;
        // TO_CREDITS is set before each Load.
        RemoteSettings.values["image-endscreen"] = "end";
        for (int i = 0; i < 2; i++)
        {
            Mainmenu.TO_CREDITS = true;
            Load("mainmenu");
            Assert.NotNull(Find("credits_menu(Clone)"));
            Assert.Equal(i == 0, Find("cross_promo_end(Clone)") != null);
            if (i == 0)
            {
                Send("cross_promo_end(Clone)", "OnAnimationHideComplete");
            }
        }
        Assert.True(Model.Instance.HasShownEndCrossPromo());
    }

    [Fact]
    public void StartCrossPromotionShowsOnceForEachValue()
    {
        // The start cross-promotion shows once for each remote value: once dismissed for promo1 it
        // stays away on reload, and the new value promo2 brings it back.
        RemoteSettings.values["image-promo"] = "promo1";
        Load("mainmenu");
        Send("cross_promo_start(Clone)", "OnAnimationHideComplete");
        Load("mainmenu");
        Assert.Null(Find("cross_promo_start(Clone)"));

        RemoteSettings.values["image-promo"] = "promo2";
        Load("mainmenu");
        Assert.NotNull(Find("cross_promo_start(Clone)"));
    }

    [Fact]
    public void AchievementsNeedASignIn()
    {
        Load("mainmenu");
        // Without a signed-in account, the press shows no achievements.
        Send("menu", "OnAchievementsPressed");
        Assert.Equal(0, PlayGamesPlatform.Instance.achievementsShown);

        // signedInAccount is static and read at each sign-in, so it is reset in finally to keep
        // later tests signed out even if a press throws.
        PlayGamesPlatform.signedInAccount = "player";
        try
        {
            Send("menu", "OnAchievementsPressed");
            Send("menu", "OnAchievementsPressed");
        }
        finally
        {
            PlayGamesPlatform.signedInAccount = null;
        }
        // Both presses after sign-in show the achievements screen, so the count is 2.
        Assert.Equal(2, PlayGamesPlatform.Instance.achievementsShown);
        Assert.True(Model.Instance.IsGooglePlayServicesActivated());
    }

    [Fact]
    public void EscapeOnTheMainScreenLeavesTheApp()
    {
        // With the platform left unchanged, Escape makes one moveTaskToBack call and requests no
        // quit; on LinuxPlayer it requests a quit instead.
        Load("mainmenu");
        Key(KeyCode.Escape);
        Assert.Single(AndroidJavaObject.calls, "com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)");
        Assert.False(Application.quitRequested);

        Application.platform = RuntimePlatform.LinuxPlayer;
        Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void FinishedChapterOpensTheNextOnTheChapterScreen()
    {
        Store.SetReceipt(IAP.GetChapterProductID(2), true);
        // TO_LEVEL_SELECT with chapter 2 bought opens the menu straight on the chapter screen at
        // chapter 2, puts the main menu in its hidden state, and clears the flag.
        Mainmenu.TO_LEVEL_SELECT = true;
        Load("mainmenu");

        Assert.Equal("hidden", MenuAnimator.lastTrigger);
        Assert.Equal("show", ChapterAnimator.lastTrigger);
        Assert.Equal("CHAPTER 2", Get<Text>("txt_chapter").text);
        Assert.True(Find("btn_act1").activeSelf);
        Assert.False(Mainmenu.TO_LEVEL_SELECT);
    }
}
