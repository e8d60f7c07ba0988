using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its key's string in the Text beside it, with its numbers once they are given.
/// </summary>
public class LocalizedText : MonoBehaviour
{
    public string key;

    private int[] m_numbers = null;

    void Start()
    {
        Refresh();
    }

    public void SetNumbers(int[] _numbers)
    {
        m_numbers = _numbers;
        Refresh();
    }

    void Refresh()
    {
        GetComponent<Text>().text = (m_numbers == null)
            ? LocalizationManager.Instance.GetLocalString(key)
            : LocalizationManager.Instance.GetLocalString(key, m_numbers);
    }
}
