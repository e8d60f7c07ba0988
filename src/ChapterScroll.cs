using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages through the chapters. The chosen page is reported from Update when it changes.
/// </summary>
public class ChapterScroll : MonoBehaviour
{
    const int CHAPTER_COUNT = 3;

    public Image[] thumbnails;
    public Sprite[] thumbnailSprites;
    public Sprite lockedSprite;

    private OnCallbackIndex m_callback;
    private int m_page = 0;
    private int m_reportedPage = -1;

    /// <summary>
    /// Starts on the current chapter. Nothing is reported until the next Update.
    /// </summary>
    public void Initialize(OnCallbackIndex _callback)
    {
        m_callback = _callback;
        m_page = Model.Instance.GetCurrentChapter() - 1;
        m_reportedPage = -1;
        UpdateThumbnailSprites();
    }

    void Update()
    {
        if (m_callback != null && m_page != m_reportedPage)
        {
            m_reportedPage = m_page;
            m_callback(m_page);
        }
    }

    public void OnPreviousPressed()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        m_page = System.Math.Max(0, m_page - 1);
    }

    public void OnNextPressed()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        m_page = System.Math.Min(CHAPTER_COUNT - 1, m_page + 1);
    }

    /// <summary>
    /// Each chapter's thumbnail, or the locked one where the chapter is not enabled.
    /// </summary>
    public void UpdateThumbnailSprites()
    {
        for (int i = 0; i < thumbnails.Length; i++)
        {
            thumbnails[i].sprite = Model.Instance.IsChapterEnabled(i + 1) ? thumbnailSprites[i] : lockedSprite;
        }
    }
}
