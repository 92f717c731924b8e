/*
 * Caches the scene's AudioManager on first use; while none exists, or once it is destroyed, each
 * access searches again.
 */
using UnityEngine;

//シーンのマネージャーへの参照
public class GC
{
    private static AudioManager myAudioManager;

    public static AudioManager C_AudioManager
    {
        get
        {
            if (myAudioManager == null)
            {
                myAudioManager = Object.FindObjectOfType(typeof(AudioManager)) as AudioManager;
            }
            return myAudioManager;
        }
    }
}
