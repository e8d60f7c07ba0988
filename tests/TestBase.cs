using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the example's phone with an empty save, and collects what the game prints.
/// </summary>
public abstract class TestBase
{
    protected List<string> m_output = new List<string>();

    protected TestBase()
    {
        Scenes.Setup();
        Engine.output = m_output.Add;
        PlayerPrefs.DeleteAll();
        Model.Instance.Load();
        RemoteSettings.values.Clear();
        Mainmenu.TO_LEVEL_SELECT = false;
        Mainmenu.TO_CREDITS = false;
        Advertisement.isInitialized = false;
        Application.quitRequested = false;
        AndroidJavaObject.calls.Clear();
        ScrollingCamera.isScrolling = false;
        Input.mouseHeld = false;
        Input.mousePosition = Vector3.zero;
    }

    protected static void Load(string _scene)
    {
        SceneManager.LoadScene(_scene);
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// The newest object of that name in the scene.
    /// </summary>
    protected static GameObject Find(string _name)
    {
        return Engine.objects.FindLast(o => o.name == _name);
    }

    protected static T Get<T>(string _name) where T : class
    {
        return Find(_name).GetComponent<T>();
    }

    /// <summary>
    /// Sends the message as the host does, then runs a frame.
    /// </summary>
    protected static void Send(string _name, string _method, object _argument = null)
    {
        Find(_name).SendMessage(_method, _argument);
        Engine.Frame(0.1f);
    }

    protected static void Key(KeyCode _key)
    {
        Input.keyDown = _key;
        Engine.Frame(0.1f);
    }

    protected static void Frames(int _count, float _deltaTime = 0.1f)
    {
        for (int i = 0; i < _count; i++)
        {
            Engine.Frame(_deltaTime);
        }
    }
}
