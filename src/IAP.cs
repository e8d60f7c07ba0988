using System;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases: chapters 2 and 3 one by one, or VIP for all of them.
/// </summary>
public class IAP
{
    public const string PRODUCT_VIP = "vip";

    private static IAP m_instance = null;

    public static IAP Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new IAP();
            }
            return m_instance;
        }
    }

    public static string GetChapterProductID(int _chapter)
    {
        return "chapter" + _chapter;
    }

    public bool IsPurchased(string _productID)
    {
        Product product = Store.WithID(_productID);
        return product != null && product.hasReceipt;
    }

    public void Purchase(string _productID, Action<bool> _callback)
    {
        Product product = Store.WithID(_productID);
        if (product == null)
        {
            Utils.Log("IAP - No product " + _productID);
            _callback(false);
            return;
        }
        Store.InitiatePurchase(product, _callback);
    }

    /// <summary>
    /// Gives the text the percent that VIP saves against buying the chapters one by one.
    /// </summary>
    public void SetSavingPercent(LocalizedText _text)
    {
        Product vip = Store.WithID(PRODUCT_VIP);
        Product chapter2 = Store.WithID(GetChapterProductID(2));
        Product chapter3 = Store.WithID(GetChapterProductID(3));
        if (vip == null || chapter2 == null || chapter3 == null)
        {
            return;
        }

        decimal chapters = chapter2.price + chapter3.price;
        _text.SetNumbers(new int[] { (int)Math.Round((chapters - vip.price) * 100 / chapters) });
    }
}
