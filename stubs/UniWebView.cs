// Stand-in for the UniWebView plug-in, a web view over the game: it prints the address it is
// asked to show, and CloseButtonPressed plays the user's close button.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate bool ShouldCloseDelegate(UniWebView _webView);
    public event ShouldCloseDelegate OnShouldClose;

    public Rect Frame;
    public string url;

    public void Load(string _url) { url = _url; }

    public void SetShowToolbar(bool _show, bool _animated, bool _onTop, bool _adjustInset) { }

    public void Show() { Engine.Print("web view: " + url); }

    public void CloseButtonPressed()
    {
        if (OnShouldClose == null || OnShouldClose(this))
        {
            Destroy(gameObject);
        }
    }
}
