// The start: plays the engine's part on the stand-in. It sets up the phone, loads the main menu,
// then reads commands from standard input, one a line, and runs one frame after each.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds handed to Engine.Frame for each frame, unless a frame command gives its own step as
    /// a third word.
    /// </summary>
    const float FRAME_TIME = 0.1f;

    public static void Main(string[] _args)
    {
        // key=value arguments are the values the remote settings server would send.
        foreach (string argument in _args)
        {
            // Splitting at the first '=' only keeps any later ones in the value: a=b=c sets key a
            // to b=c, and a bare word with no '=' sets its key to an empty string.
            string[] pair = argument.Split('=', 2);
            RemoteSettings.values[pair[0]] = pair.Length > 1 ? pair[1] : string.Empty;
        }

        // Setup sets the platform to Android, so it must run before the override below, or the
        // platform argument would be undone.
        Scenes.Setup();
        if (RemoteSettings.values.ContainsKey("platform"))
        {
            // Enum.Parse matches names exactly and throws on an unknown one; being outside the try
            // below, that ends the program.
            Application.platform = Enum.Parse<RuntimePlatform>(RemoteSettings.values["platform"]);
        }
        SceneManager.LoadScene("mainmenu");
        Engine.Frame(FRAME_TIME);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, so a blank or all-space line has zero words and
            // is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // A missing word, an unparsable number or an unknown name throws here; the error is
            // printed and the next line is read.
            try
            {
                int frames = Run(words);
                for (int i = 0; i < frames; i++)
                {
                    // frame N S runs N frames of S seconds each, e.g. frame 5 0.5; frame N alone
                    // and every other command use FRAME_TIME.
                    Engine.Frame(words[0] == "frame" && words.Length > 2 ? float.Parse(words[2]) : FRAME_TIME);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    /// <summary>
    /// Runs one command; gives how many frames follow it.
    /// </summary>
    static int Run(string[] _words)
    {
        // Fixed command words are tried first; any other first word names an object, which is
        // handled after the switch.
        switch (_words[0])
        {
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(_words[1], true);
                return 1;
            case "mouse":
                // The position changes only when both coordinates are given, as in mouse down 120
                // 40; otherwise the last one stays.
                if (_words.Length > 3)
                {
                    Input.mousePosition = new Vector3(float.Parse(_words[2]), float.Parse(_words[3]));
                }
                // down sets down and held, up sets only up, and any other word, such as move,
                // leaves only held set.
                Input.mouseDown = _words[1] == "down";
                Input.mouseUp = _words[1] == "up";
                Input.mouseHeld = _words[1] != "up";
                return 1;
            case "frame":
                // frame 0 or a negative count runs no frame.
                return _words.Length > 1 ? int.Parse(_words[1]) : 1;
            case "load":
                // As the game does at a chapter's end: TO_LEVEL_SELECT or TO_CREDITS, then the menu.
                Mainmenu.TO_LEVEL_SELECT = _words.Length > 2 && _words[2] == "TO_LEVEL_SELECT";
                Mainmenu.TO_CREDITS = _words.Length > 2 && _words[2] == "TO_CREDITS";
                SceneManager.LoadScene(_words[1]);
                return 1;
            case "event":
                Model.Instance.EventComplete(_words[1]);
                return 1;
            case "show":
                // Prints the tree from each root; it returns 0, so looking never advances the
                // game.
                foreach (GameObject gameObject in Engine.objects)
                {
                    if (gameObject.transform.parent == null)
                    {
                        Show(gameObject, 0);
                    }
                }
                return 0;
        }

        GameObject target = Find(_words[0]);
        if (target == null)
        {
            Console.WriteLine("no object " + _words[0] + " (show lists them)");
            return 0;
        }
        object argument = null;
        if (_words.Length > 2)
        {
            int number;
            bool flag;
            // The third word is tried as an int, then as a bool, then kept as text: 7 gives 7,
            // true gives true, and 1.5 stays the string 1.5.
            argument = int.TryParse(_words[2], out number) ? number : bool.TryParse(_words[2], out flag) ? flag : (object)_words[2];
        }
        target.SendMessage(_words[1], argument);
        return 1;
    }

    /// <summary>
    /// An object by name; name#N is the Nth (from 0) of several with that name.
    /// </summary>
    static GameObject Find(string _name)
    {
        string[] parts = _name.Split('#');
        int index = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        foreach (GameObject gameObject in Engine.objects)
        {
            // The && skips the decrement for other names, so only matches count down: for btn#1
            // the first btn turns index from 1 to 0, and the second, seeing 0, is returned.
            if (gameObject.name == parts[0] && index-- == 0)
            {
                return gameObject;
            }
        }
        return null;
    }

    static void Show(GameObject _gameObject, int _depth)
    {
        StringBuilder line = new StringBuilder(new string(' ', _depth * 2) + _gameObject.name);
        if (!_gameObject.activeSelf)
        {
            line.Append(" [inactive]");
        }
        Text text = _gameObject.GetComponent<Text>();
        if (text != null)
        {
            line.Append(" text=\"" + text.text + "\" alpha=" + text.color.a);
        }
        Button button = _gameObject.GetComponent<Button>();
        if (button != null)
        {
            line.Append(" interactable=" + button.interactable);
        }
        Image image = _gameObject.GetComponent<Image>();
        if (image != null)
        {
            line.Append(" sprite=" + (image.sprite != null ? image.sprite.name : "none") + " alpha=" + image.color.a);
        }
        Animator animator = _gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            line.Append(" trigger=" + (animator.lastTrigger ?? "none"));
            foreach (KeyValuePair<string, bool> pair in animator.bools)
            {
                line.Append(" " + pair.Key + "=" + pair.Value);
            }
        }
        // Only an object named camera reports its x position.
        if (_gameObject.name == "camera")
        {
            line.Append(" x=" + _gameObject.transform.position.x);
        }
        foreach (AudioSource source in _gameObject.GetComponents<AudioSource>())
        {
            if (source.isPlaying)
            {
                line.Append(" playing=" + source.clip.name + " volume=" + source.volume + (source.mute ? " (muted)" : ""));
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < _gameObject.transform.childCount; i++)
        {
            Show(_gameObject.transform.GetChild(i).gameObject, _depth + 1);
        }
    }
}
