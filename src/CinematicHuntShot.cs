/*
 * Passes the end of its animation to the callback set by Initialize and plays a gunshot sound when
 * PlayGunshot is called; completion does nothing if no callback was set.
 */
using UnityEngine;

public class CinematicHuntShot : MonoBehaviour
{
    OnCallback m_completeCallback;

    public void Initialize(OnCallback _callback)
    {
        m_completeCallback = _callback;
    }

    public void OnAnimationComplete()
    {
        if ( m_completeCallback != null )
        {
            m_completeCallback.Invoke();
        }
    }

    public void PlayGunshot ()
    {
        SoundManager.Instance.PlayOneShot("audio/sfx_gunshot");
    }
}
