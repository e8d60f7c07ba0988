using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Handles all of the menu functionality from pressing buttons to moving the camera.
/// </summary>
public class Mainmenu : MonoBehaviour
{
    // -- Editor Variables -- //

    /// <summary>
    /// The animator on the main menu.
    /// </summary>
    public Animator m_mainmenuAnimator = null;
    /// <summary>
    /// The animator on the chapters.
    /// </summary>
    public Animator m_chapterAnimator = null;
    /// <summary>
    /// The canvas so we know the dimensions of the screen.
    /// </summary>
    public Canvas m_canvas = null;
    /// <summary>
    /// A limited section of the canvas to show credits and settings (etc.)
    /// </summary>
    public RectTransform m_limitedCanvas = null;

    /// <summary>
    /// The scroller controlling which chapter is presented.
    /// </summary>
    public ChapterScroll m_chapterScroll = null;
    /// <summary>
    /// The Text displaying the selected chapter.
    /// </summary>
    public Text m_txtChapter = null;
    /// <summary>
    /// The button for the act1.
    /// </summary>
    public Button m_btnAct1 = null;
    /// <summary>
    /// The button for the act2.
    /// </summary>
    public Button m_btnAct2 = null;
    /// <summary>
    /// The button for the act3.
    /// </summary>
    public Button m_btnAct3 = null;
    /// <summary>
    /// The button for the chapter shop.
    /// </summary>
    public Button m_btnChapterShop = null;
    /// <summary>
    /// The text that displays if the chapter is locked 
    /// </summary>
    public Text m_txtChapterLocked = null;

    /// <summary>
    /// The container for the buttons for continuing from latest save.
    /// </summary>
    public GameObject m_btnContinue = null;
    /// <summary>
    /// The container for the buttons for the shop.
    /// </summary>
    public GameObject m_btnShop = null;
    /// <summary>
    /// The container for the buttons for the vip.
    /// </summary>
    public GameObject m_btnVIP = null;
    /// <summary>
    /// The container for the buttons for the achievements.
    /// </summary>
    public GameObject m_btnAchievements = null;

    /// <summary>
    /// The local text returning the amount the player will save as a VIP.
    /// </summary>
    public LocalizedText m_txtVIPSaving = null;

    // -- Private Variables -- //

    /// <summary>
    /// True if we want to force the game into the chapter select.
    /// </summary>
    public static bool TO_LEVEL_SELECT = false;
    /// <summary>
    /// True if we want to force the game to display the ending credits.
    /// </summary>
    public static bool TO_CREDITS = false;

    /// <summary>
    /// The strings that get into the chapter text.
    /// </summary>
    private string[] m_chapterStrings = null;

    /// <summary>
    /// The currently selected chapter (defaults to chapter 1).
    /// </summary>
    private int m_currentChapter = 1;

    /// <summary>
    /// So the back button knows when we're on the chapter screen or not.
    /// </summary>
    private bool m_canBack = false;

    /// <summary>
    /// The trackers for the popup functionality.
    /// </summary>
    private bool m_popupVisible = false;

    // -- Main Methods -- //

    /// <summary>
    /// Actively called when the Mainmenu is presented.
    /// </summary>
    void Awake()
    {
        if (TO_LEVEL_SELECT) 
        {
            int saved_chapter = Model.Instance.GetCurrentChapter();
            if (saved_chapter < 3)
            {
#if UNITY_EDITOR
                Debug.Log("Mainmenu::Awake > Going back to chapter select.");
#endif
                Model.Instance.SetCurrentChapter(saved_chapter + 1);
            }
            else
            {
                TO_LEVEL_SELECT = false;
            }
        }
    }

    /// <summary>
    /// Called when the Mainmenu is presented.
    /// </summary>
    void Start()
    {
        Model.Instance.Load();

        m_btnVIP.SetActive(!(Model.Instance.IsVIP()));

        Advertising.Instance.Initialize();

        // Start scrolling the camera.
        ScrollingCamera.scrollingEnabled = true;

        // Start the music.
        SoundManager.Instance.PlayMusic( "music/music_outside", 0, 1.0f, true );

        // Make sure both extra tracks are faded out.
        SoundManager.Instance.FadeOutExtraTracks();

        // Check if there is a continue point.
        m_btnContinue.SetActive( Model.Instance.HasContinue() );

        m_btnShop.SetActive(Utils.IsShopSupported());

        // Get notified when the menu has animated in.
        m_mainmenuAnimator.GetComponent<AnimatedObject>().onAnimationCallback += this.OnMainMenuAnimation;
        m_chapterAnimator.GetComponent<AnimatedObject>().onAnimationCallback += this.OnChapterAnimation;

        // Setup the chapter selector.
        m_chapterScroll.Initialize( this.OnChapterSelected );

        // Setup the string array.
        m_chapterStrings = new string[]
        {
            LocalizationManager.Instance.GetLocalString( "ID_CHAPTER", new int[] { 1 }, parseNumbers:false ),
            LocalizationManager.Instance.GetLocalString( "ID_CHAPTER", new int[] { 2 }, parseNumbers:false ),
            LocalizationManager.Instance.GetLocalString( "ID_CHAPTER", new int[] { 3 }, parseNumbers:false ),
        };

        IAP.Instance.SetSavingPercent( m_txtVIPSaving );

        if (TO_LEVEL_SELECT)
        {
            m_mainmenuAnimator.SetTrigger("hidden");
            m_chapterAnimator.SetTrigger("show");
            TO_LEVEL_SELECT = false;
        }
        else
        {
            if (TO_CREDITS)
            {
                OnCreditsPressed(false);
                TO_CREDITS = false;

                string crossPromo = Advertising.Instance.GetCrossPromoValue("image-endscreen");
                if (!Model.Instance.HasShownEndCrossPromo() && crossPromo != null && crossPromo.Length > 0)
                {
                    m_popupVisible = true;
                    GameObject crossPromoPopup = GameObject.Instantiate(Resources.Load<GameObject>("prefabs/cross_promo_end"));
                    crossPromoPopup.transform.SetParent(this.m_limitedCanvas);
                    crossPromoPopup.GetComponent<CrossPromoScreen>().Initialize(delegate
                    {
                        Model.Instance.ShownEndCrossPromo();
                        this.m_popupVisible = false;
                    });
                }
            }
            else
            {
                string startScreen = Advertising.Instance.GetCrossPromoValue("image-promo");
                if (startScreen != null && startScreen.Length > 0 && !Model.Instance.HasShownStartCrossPromo(startScreen))
                {
                    m_popupVisible = true;
                    GameObject crossPromoPopup = GameObject.Instantiate(Resources.Load<GameObject>("prefabs/cross_promo_start"));
                    crossPromoPopup.transform.SetParent(this.m_limitedCanvas);
                    crossPromoPopup.GetComponent<CrossPromoScreen>().Initialize(delegate
                    {
                        Model.Instance.ShownStartCrossPromo(startScreen);
                        this.m_popupVisible = false;
                    });
                }
            }
        }

        if (!Model.Instance.IsGooglePlayServicesActivated() && !Model.Instance.IgnoreGooglePlayServicesLogin())
        {
            // Google Play Games/Achievement functionality.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

            PlayGamesPlatform.InitializeInstance(config);
            // recommended for debugging:
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();

            Model.Instance.GooglePlayServicesActivated();

            Debug.Log("GPlay - Check Authenticated.");

            if (!Social.localUser.authenticated)
            {
                Debug.Log("GPlay - Authenticating.");

                // authenticate user:
                Social.localUser.Authenticate((bool success) => {
                    Debug.Log("GPlay - Authentication - " + success);
                    if (success)
                    {
                        ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.BOTTOM);
                    }
                });
            }
        }
    }
    
    /// <summary>
    /// Update is actively called.
    /// </summary>
    void Update()
    {
        // Had issues with the back button dropping the app
        if( Input.GetKeyDown(KeyCode.Escape) && !m_popupVisible )
        {
            // Back to main screen if necessary.
            if (m_canBack)
            {
                OnChapterBackPressed();
                return;
            }

            // Check if we're on Android.
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call<bool>("moveTaskToBack", true);
                return;
            }

            UnityEngine.Application.Quit();
        }
    }

    // -- Button Methods - Main -- //

    /// <summary>
    /// When the credits button is pressed.
    /// </summary>
    public void OnCreditsPressed( bool _playSFX=true )
    {
        if (_playSFX)
        {
            SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        }

        m_popupVisible = true;
        
        GameObject creditsPopup = GameObject.Instantiate(Resources.Load<GameObject>("prefabs/credits_menu"));
        creditsPopup.transform.SetParent(this.m_limitedCanvas);
        creditsPopup.GetComponent<CreditsMenu>().Initialize(delegate {
            this.m_popupVisible = false;
        });
    }

    /// <summary>
    /// Open the achievement views.
    /// </summary>
    public void OnAchievementsPressed()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");

        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            if (!Model.Instance.IsGooglePlayServicesActivated())
            {
                // Google Play Games/Achievement functionality.
                PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

                PlayGamesPlatform.InitializeInstance(config);
                // recommended for debugging:
                PlayGamesPlatform.DebugLogEnabled = true;
                // Activate the Google Play Games platform
                PlayGamesPlatform.Activate();

                Model.Instance.GooglePlayServicesActivated();
            }

            // authenticate user:
            Social.localUser.Authenticate((bool success) => {
                Debug.Log("GPlay - Authentication - " + success);
                if (success)
                {
                    ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.BOTTOM);
                    Social.ShowAchievementsUI();
                }
            });
        }
    }

    // -- Button Methods - Chapters -- //

    /// <summary>
    /// When a new chapter is selected with the scrolling object.
    /// </summary>
    private void OnChapterSelected(int _index)
    {
        m_currentChapter = _index + 1;

        m_txtChapter.text = m_chapterStrings[m_currentChapter - 1];

        m_txtChapterLocked.text = LocalizationManager.Instance.GetLocalString("ID_FINISH_CHAPTER", new int[] { m_currentChapter - 1 }, parseNumbers: false);

        int saved_chapter = Model.Instance.GetSavedChapter() + 1;

        bool chapter_unlocked = m_currentChapter <= saved_chapter;
        bool chapter_enabled = Model.Instance.IsChapterEnabled(m_currentChapter);

        m_btnAct1.gameObject.SetActive(chapter_unlocked && chapter_enabled);
        m_btnAct2.gameObject.SetActive(chapter_unlocked && chapter_enabled);
        m_btnAct3.gameObject.SetActive(chapter_unlocked && chapter_enabled);

        m_btnChapterShop.gameObject.SetActive(!chapter_enabled);
        m_txtChapterLocked.gameObject.SetActive(chapter_enabled && !chapter_unlocked);

        if (chapter_unlocked)
        {
            m_btnAct1.interactable = true;
            m_btnAct2.interactable = saved_chapter > m_currentChapter || Model.Instance.GetSavedAct() >= 1;
            m_btnAct3.interactable = saved_chapter > m_currentChapter || Model.Instance.GetSavedAct() >= 2;
        }
    }

    /// <summary>
    /// When the chapter shop is pressed.
    /// </summary>
    public void OnChapterShopPressed()
    {
        this.OnShopPressed();
    }

    /// <summary>
    /// When the animator on the mainmenu callsback.
    /// </summary>
    private void OnMainMenuAnimation(string _animation)
    {
        if (_animation == "hide")
        {
            m_canBack = true;
            m_chapterAnimator.SetTrigger("show");
        }
    }

    /// <summary>
    /// When the animator on the chapter callsback.
    /// </summary>
    private void OnChapterAnimation(string _animation)
    {
        if (_animation == "hide")
        {
            m_mainmenuAnimator.SetTrigger("show");
        }
    }

    /// <summary>
    /// When the continue button is pressed.
    /// </summary>
    public void OnContinuePressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnContinuePressed");
        SoundManager.Instance.PlayOneShot( "audio/sfx_button_press" );
        Model.Instance.ContinueFromLatestSave();
    }

    /// <summary>
    /// When the play button is pressed.
    /// </summary>
    public void OnPlayPressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnPlayPressed");
        SoundManager.Instance.PlayOneShot( "audio/sfx_button_press" );

        m_mainmenuAnimator.SetTrigger( "hide" );
    }

    /// <summary>
    /// When the settings button is pressed.
    /// </summary>
    public void OnSettingsPressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnSettingsPressed");
        SoundManager.Instance.PlayOneShot( "audio/sfx_button_press" );

        m_popupVisible = true;

        GameObject settingsPopup = GameObject.Instantiate(Resources.Load<GameObject>("prefabs/settings_menu"));
        settingsPopup.transform.SetParent(this.m_limitedCanvas);
        settingsPopup.GetComponent<SettingsMenu>().Initialize(delegate
        {
            this.m_popupVisible = false;
        });
    }

    /// <summary>
    /// When the shop button is pressed.
    /// </summary>
    public void OnShopPressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnShopPressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");

        m_popupVisible = true;

        GameObject shopPopup = GameObject.Instantiate(Resources.Load<GameObject>("prefabs/shop_menu"));
        shopPopup.transform.SetParent(this.m_limitedCanvas);
        shopPopup.GetComponent<ShopMenu>().RegisterCompleteCallback(delegate
        {
            m_chapterScroll.UpdateThumbnailSprites();

            this.OnChapterSelected(m_currentChapter - 1);

            this.m_popupVisible = false;
        });
    }

    /// <summary>
    /// When the back button at the chapter screen is pressed.
    /// </summary>
    public void OnChapterBackPressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnChapterBackPressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");

        m_canBack = false;
        m_chapterAnimator.SetTrigger( "hide" );
    }

    /// <summary>
    /// When the act1 button is pressed.
    /// </summary>
    public void OnAct1Pressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnAct1Pressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        Model.Instance.LoadAct(m_currentChapter, 1, true, true);
    }

    /// <summary>
    /// When the act2 button is pressed.
    /// </summary>
    public void OnAct2Pressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnAct2Pressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        Model.Instance.LoadAct(m_currentChapter, 2);
    }

    /// <summary>
    /// When the act3 button is pressed.
    /// </summary>
    public void OnAct3Pressed()
    {
        UnityEngine.Debug.Log("Mainmenu::OnAct3Pressed");
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        Model.Instance.LoadAct(m_currentChapter, 3);
    }
}
