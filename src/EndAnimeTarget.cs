/*
 * Sends a named message to a target object and then destroys its own GameObject when blDestroyFlg
 * is set. The target defaults to the object tagged MainPanel, looked up once in Awake.
 */
using UnityEngine;


public class EndAnimeTarget : MonoBehaviour
{
    public bool blDestroyFlg = true;
    public GameObject TargetObj;
    public string stEndEvent;

    void Awake()
    {
        if (null == TargetObj)
        {
            TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
        }
    }
    //終了イベント送信
    public void EndEvent()
    {
        // An empty stEndEvent skips the message but still allows the destroy.
        if (0 != stEndEvent.Length)
        {
            TargetObj.SendMessage(stEndEvent);
        }

        if (blDestroyFlg)
        {
            Destroy(gameObject);
        }
    }

    //終了イベント送信
    public void EndEvent_SetString(string EndEvent)
    {
        TargetObj.SendMessage(EndEvent);

        if (blDestroyFlg)
        {
            Destroy(gameObject);
        }
    }
}
