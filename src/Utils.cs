using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Small helpers shared by the game's scripts.
/// </summary>
public static class Utils
{
    public static void Log(string _message)
    {
        Debug.Log(_message);
    }

    /// <summary>
    /// True when the pointer is over the UI, so a click is meant for it and not for the scene.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    /// <summary>
    /// The shop is only on the platforms with a store.
    /// </summary>
    public static bool IsShopSupported()
    {
        return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }
}
