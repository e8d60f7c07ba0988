using System;
using UnityEngine;

/// <summary>
/// Sits beside an Animator and tells its listeners when a clip's event fires.
/// </summary>
public class AnimatedObject : MonoBehaviour
{
    /// <summary>
    /// Takes the name of the animation.
    /// </summary>
    public Action<string> onAnimationCallback;

    /// <summary>
    /// Animation event, given the animation's name.
    /// </summary>
    public void OnAnimationComplete(string _animation)
    {
        if (onAnimationCallback != null)
        {
            onAnimationCallback(_animation);
        }
    }
}
