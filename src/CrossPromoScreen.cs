/// <summary>
/// The cross-promotion pop-up, at the start or after the last chapter.
/// </summary>
public class CrossPromoScreen : MenuPopup
{
}
