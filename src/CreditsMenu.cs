/// <summary>
/// The credits pop-up.
/// </summary>
public class CreditsMenu : MenuPopup
{
}
