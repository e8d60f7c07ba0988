using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's strings, read from the English strings file (KEY=text lines).
/// </summary>
public class LocalizationManager
{
    private static LocalizationManager m_instance = null;

    public static LocalizationManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LocalizationManager();
            }
            return m_instance;
        }
    }

    private Dictionary<string, string> m_strings = new Dictionary<string, string>();

    private LocalizationManager()
    {
        TextAsset file = Resources.Load<TextAsset>("localization/english");
        foreach (string line in file.text.Split('\n'))
        {
            int separator = line.IndexOf('=');
            if (separator > 0)
            {
                m_strings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
        }
    }

    /// <summary>
    /// The text of the key, or the key itself when there is none.
    /// </summary>
    public string GetLocalString(string _key)
    {
        string text;
        return m_strings.TryGetValue(_key, out text) ? text : _key;
    }

    /// <summary>
    /// The text with the numbers in {0}, {1}…, digit-grouped when parseNumbers.
    /// </summary>
    public string GetLocalString(string _key, int[] _numbers, bool parseNumbers = true)
    {
        object[] numbers = new object[_numbers.Length];
        for (int i = 0; i < _numbers.Length; i++)
        {
            numbers[i] = parseNumbers ? _numbers[i].ToString("N0") : _numbers[i].ToString();
        }
        return string.Format(GetLocalString(_key), numbers);
    }
}
