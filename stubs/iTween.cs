// Stand-in for iTween: the project starts no tween and only stops them all.
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void Stop()
    {
        foreach (iTween tween in Engine.scene.SelectMany(go => go.components).OfType<iTween>()) tween.enabled = false;
    }
}
