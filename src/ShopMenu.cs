/// <summary>
/// Buys chapters and VIP through the store.
/// </summary>
public class ShopMenu : MenuPopup
{
    public void RegisterCompleteCallback(OnCallback _callback)
    {
        Initialize(_callback);
    }

    /// <summary>
    /// A buy button, given its product id.
    /// </summary>
    public void OnBuyPressed(string _productID)
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_button_press");
        IAP.Instance.Purchase(_productID, (bool _success) => {
            Utils.Log("ShopMenu - Purchase " + _productID + ": " + _success);
        });
    }
}
