/*
 * Keeps the player's progress and settings in one lazily created instance. The constructor builds
 * a flat table of nine acts, three per chapter, then reads every saved field from PlayerPrefs
 * through Load. The other methods that change a saved field write all of them back at once through
 * Save, while the points-of-interest end time and the activation flag live only in memory.
 * Progress is kept twice: as the current chapter and act, one-based, and as the furthest point
 * reached, zero-based, which Reach moves only forward. Completed events go out to EventManager
 * listeners, and chapter access and VIP are asked of IAP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// The player's progress and settings, kept in PlayerPrefs and saved when they change. The points
/// of interest and the Google Play activation last one run. Purchases are asked of IAP.
/// </summary>
public class Model
{
    /// <summary>
    /// Seconds of game time that the points of interest stay on.
    /// </summary>
    const float POINTS_OF_INTEREST_TIME = 60f;
    /// <summary>
    /// The walkthrough video of each chapter ({0}) and act ({1}): placeholder addresses.
    /// </summary>
    const string WALKTHROUGH_URL = "https://example.com/walkthrough/c{0}a{1}";
    /// <summary>
    /// Must match the three acts per chapter in the table, as LoadAct indexes by it.
    /// </summary>
    const int ACTS_PER_CHAPTER = 3;

    private static Model m_instance = null;

    public static Model Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Model();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// A flat list indexed by (chapter - 1) * 3 + (act - 1): chapter 2, act 3 gives 5, which is
    /// c2a3_start.
    /// </summary>
    private List<ActData> m_acts = new List<ActData>();

    /// <summary>
    /// Events and items are saved joined by commas and split again on Load, so an id keeps its
    /// shape only without a comma.
    /// </summary>
    private List<string> m_events;
    private List<string> m_inventory;
    private int m_currentChapter;
    private int m_currentAct;
    /// <summary>
    /// The furthest point reached, zero-based.
    /// </summary>
    private int m_savedChapter;
    private int m_savedAct;
    private string m_continueScene;
    private bool m_musicEnabled;
    private bool m_sfxEnabled;
    private bool m_shownEndCrossPromo;
    /// <summary>
    /// The last start promotion value shown, compared by HasShownStartCrossPromo.
    /// </summary>
    private string m_shownStartCrossPromo;

    /// <summary>
    /// A Time.time value; being unsaved, points of interest start off in each run.
    /// </summary>
    private float m_pointsOfInterestEndTime = 0f;
    private bool m_googlePlayServicesActivated = false;

    private Model()
    {
        // In chapter order, three acts each.
        m_acts.Add(new ActData("ACT 1", "", "c1a1_start", "c1a1_intro"));
        m_acts.Add(new ActData("ACT 2", "", "c1a2_start", ""));
        m_acts.Add(new ActData("ACT 3", "", "c1a3_start", ""));
        m_acts.Add(new ActData("ACT 1", "", "c2a1_start", "c2a1_intro"));
        m_acts.Add(new ActData("ACT 2", "", "c2a2_start", ""));
        m_acts.Add(new ActData("ACT 3", "", "c2a3_start", ""));
        m_acts.Add(new ActData("ACT 1", "", "c3a1_start", "c3a1_intro"));
        m_acts.Add(new ActData("ACT 2", "", "c3a2_start", ""));
        m_acts.Add(new ActData("ACT 3", "", "c3a3_start", ""));

        Load();
    }

    // -- Save -- //

    /// <summary>
    /// Reads the save again.
    /// </summary>
    public void Load()
    {
        // RemoveEmptyEntries turns a missing or empty save into an empty list rather than one
        // holding an empty id.
        m_events = new List<string>(PlayerPrefs.GetString("events").Split(',', System.StringSplitOptions.RemoveEmptyEntries));
        m_inventory = new List<string>(PlayerPrefs.GetString("inventory").Split(',', System.StringSplitOptions.RemoveEmptyEntries));
        // With no save: chapter 1, act 1 current, furthest 0/0, music and effects on, and no
        // continue scene.
        m_currentChapter = PlayerPrefs.GetInt("current_chapter", 1);
        m_currentAct = PlayerPrefs.GetInt("current_act", 1);
        m_savedChapter = PlayerPrefs.GetInt("saved_chapter", 0);
        m_savedAct = PlayerPrefs.GetInt("saved_act", 0);
        m_continueScene = PlayerPrefs.GetString("continue_scene");
        m_musicEnabled = PlayerPrefs.GetInt("music", 1) == 1;
        m_sfxEnabled = PlayerPrefs.GetInt("sfx", 1) == 1;
        m_shownEndCrossPromo = PlayerPrefs.GetInt("end_cross_promo", 0) == 1;
        m_shownStartCrossPromo = PlayerPrefs.GetString("start_cross_promo");
    }

    private void Save()
    {
        PlayerPrefs.SetString("events", string.Join(",", m_events));
        PlayerPrefs.SetString("inventory", string.Join(",", m_inventory));
        PlayerPrefs.SetInt("current_chapter", m_currentChapter);
        PlayerPrefs.SetInt("current_act", m_currentAct);
        PlayerPrefs.SetInt("saved_chapter", m_savedChapter);
        PlayerPrefs.SetInt("saved_act", m_savedAct);
        PlayerPrefs.SetString("continue_scene", m_continueScene);
        PlayerPrefs.SetInt("music", m_musicEnabled ? 1 : 0);
        PlayerPrefs.SetInt("sfx", m_sfxEnabled ? 1 : 0);
        PlayerPrefs.SetInt("end_cross_promo", m_shownEndCrossPromo ? 1 : 0);
        PlayerPrefs.SetString("start_cross_promo", m_shownStartCrossPromo);
        PlayerPrefs.Save();
    }

    // -- Events and Inventory -- //

    public bool IsEventComplete(string _eventId)
    {
        return m_events.Contains(_eventId);
    }

    /// <summary>
    /// Saves the event and tells the listeners, the first time it completes.
    /// </summary>
    public void EventComplete(string _eventId)
    {
        // A repeat id saves nothing and sends no event.
        if (IsEventComplete(_eventId))
        {
            return;
        }

        Utils.Log("Model - Event complete: " + _eventId);
        m_events.Add(_eventId);
        // Added and saved before the event goes out, so a listener asking IsEventComplete already
        // gets true.
        Save();

        EventManager.Instance.SendEvent(new GameEvent(GameEvent.GameEventType.EVENT_EVENT_COMPLETE, _eventId));
    }

    public void UseInventoryItem(string _itemId)
    {
        // An item not held is not removed, and nothing is saved.
        if (m_inventory.Remove(_itemId))
        {
            Utils.Log("Model - Item used: " + _itemId);
            Save();
        }
    }

    // -- Progress -- //

    public int GetCurrentChapter()
    {
        return m_currentChapter;
    }

    /// <summary>
    /// Also moves the furthest point to the chapter when that is further.
    /// </summary>
    public void SetCurrentChapter(int _chapter)
    {
        m_currentChapter = _chapter;
        // Converts to zero-based: SetCurrentChapter(3) with furthest (1, 2) moves it to (2, 0);
        // the current act stays as it was.
        Reach(_chapter - 1, 0);
        Save();
    }

    public int GetSavedChapter()
    {
        return m_savedChapter;
    }

    public int GetSavedAct()
    {
        return m_savedAct;
    }

    private void Reach(int _chapter, int _act)
    {
        // Chapter first, then act: from (1, 2), reaching (1, 1) changes nothing and (2, 0) moves
        // it.
        if (_chapter > m_savedChapter || (_chapter == m_savedChapter && _act > m_savedAct))
        {
            m_savedChapter = _chapter;
            m_savedAct = _act;
        }
    }

    /// <summary>
    /// Starts the act (both one-based) and keeps its starting scene as the continue point.
    /// </summary>
    public void LoadAct(int _chapter, int _act, bool _resetProgress = false, bool _playIntro = false)
    {
        // An index outside 0 to 8 throws here, before any field changes.
        ActData act = m_acts[(_chapter - 1) * ACTS_PER_CHAPTER + _act - 1];

        m_currentChapter = _chapter;
        m_currentAct = _act;
        if (_resetProgress)
        {
            // A progress reset clears events and inventory but never moves the furthest point
            // back.
            m_events.Clear();
            m_inventory.Clear();
        }
        Reach(_chapter - 1, _act - 1);
        // The continue point is the act's starting scene even when the intro plays first.
        m_continueScene = act.startingScene;
        Save();

        // The intro plays only when asked for and the act has one; otherwise the starting scene
        // loads.
        SceneManager.LoadScene((_playIntro && act.introCinematic.Length > 0) ? act.introCinematic : act.startingScene);
    }

    public bool HasContinue()
    {
        return m_continueScene.Length > 0;
    }

    public void ContinueFromLatestSave()
    {
        SceneManager.LoadScene(m_continueScene);
    }

    public string GetWalkthroughVideoURL()
    {
        // Fills {0} and {1} with the current chapter and act, e.g. c2a1 for chapter 2, act 1.
        return string.Format(WALKTHROUGH_URL, m_currentChapter, m_currentAct);
    }

    // -- Settings -- //

    public bool IsMusicEnabled()
    {
        return m_musicEnabled;
    }

    public bool IsSFXEnabled()
    {
        return m_sfxEnabled;
    }

    public void ToggleMusic()
    {
        m_musicEnabled = !m_musicEnabled;
        Save();
    }

    public void ToggleSFX()
    {
        m_sfxEnabled = !m_sfxEnabled;
        Save();
    }

    // -- Points of Interest -- //

    public void PointsOfInterestActivated()
    {
        // Activating again restarts the full minute rather than adding to what is left.
        m_pointsOfInterestEndTime = Time.time + POINTS_OF_INTEREST_TIME;
    }

    public bool IsPointsOfIntersetActive()
    {
        // False before any activation, as the end time starts at 0.
        return Time.time < m_pointsOfInterestEndTime;
    }

    public float GetPointsOfInterestTimeLeft()
    {
        return System.Math.Max(0f, m_pointsOfInterestEndTime - Time.time);
    }

    // -- Purchases -- //

    public bool IsVIP()
    {
        return IAP.Instance.IsPurchased(IAP.PRODUCT_VIP);
    }

    /// <summary>
    /// Chapter 1 always; the others with VIP or when bought.
    /// </summary>
    public bool IsChapterEnabled(int _chapter)
    {
        // Chapter 1 needs no store lookup; VIP opens every chapter.
        return _chapter == 1 || IsVIP() || IAP.Instance.IsPurchased(IAP.GetChapterProductID(_chapter));
    }

    // -- Cross Promotion -- //

    public bool HasShownEndCrossPromo()
    {
        return m_shownEndCrossPromo;
    }

    public void ShownEndCrossPromo()
    {
        m_shownEndCrossPromo = true;
        Save();
    }

    /// <summary>
    /// A new promotion value shows again.
    /// </summary>
    public bool HasShownStartCrossPromo(string _value)
    {
        // Compares by plain string equality against the value saved by ShownStartCrossPromo.
        return m_shownStartCrossPromo == _value;
    }

    public void ShownStartCrossPromo(string _value)
    {
        m_shownStartCrossPromo = _value;
        Save();
    }

    // -- Google Play -- //

    public bool IsGooglePlayServicesActivated()
    {
        return m_googlePlayServicesActivated;
    }

    public void GooglePlayServicesActivated()
    {
        // Not saved, so it is false again in each run.
        m_googlePlayServicesActivated = true;
    }

    public bool IgnoreGooglePlayServicesLogin()
    {
        // True on every platform but Android.
        return Application.platform != RuntimePlatform.Android;
    }
}
