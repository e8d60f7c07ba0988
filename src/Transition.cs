/// <summary>
/// The move from one scene to the next.
/// </summary>
public class Transition
{
    /// <summary>
    /// TRANSITION_RIGHT is the zero value, the one a scene's right transition starts at.
    /// </summary>
    public enum TransitionType
    {
        TRANSITION_RIGHT,
        TRANSITION_LEFT
    }
}
