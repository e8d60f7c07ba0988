/// <summary>
/// Counts the time it is given until its duration has passed.
/// </summary>
public class Timer
{
    private float m_duration;
    private float m_elapsed = 0f;

    public Timer(float _duration)
    {
        m_duration = _duration;
    }

    public void Reset()
    {
        m_elapsed = 0f;
    }

    /// <summary>
    /// True once the duration has passed, until the next Reset.
    /// </summary>
    public bool Update(float _deltaTime)
    {
        m_elapsed += _deltaTime;
        return m_elapsed >= m_duration;
    }
}
