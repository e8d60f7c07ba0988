/// <summary>
/// Music and sound effect toggles.
/// </summary>
public class SettingsMenu : MenuPopup
{
    public GameCheckbox chkMusic;
    public GameCheckbox chkSFX;

    void Start()
    {
        chkMusic.SetSprite(Model.Instance.IsMusicEnabled());
        chkSFX.SetSprite(Model.Instance.IsSFXEnabled());
    }

    public void OnMusicPressed()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        Model.Instance.ToggleMusic();
        // Tracks are muted or unmuted at once, so they keep their place.
        SoundManager.Instance.OnMusicSettingChanged();
        chkMusic.SetSprite(Model.Instance.IsMusicEnabled());
    }

    public void OnSFXPressed()
    {
        // Toggled before the click, so the click is heard only when sound effects are being turned
        // on.
        Model.Instance.ToggleSFX();
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        chkSFX.SetSprite(Model.Instance.IsSFXEnabled());
    }
}
