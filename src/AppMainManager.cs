/*
 * Keeps one AppMainManager alive across scene loads and opens guidance content on request. The
 * static Instance getter searches the scene when no instance has registered yet, so it can return
 * null if none exists. Awake lets the first instance claim the slot and survive reloads, destroys
 * any later duplicate, and enables both button flags.
 */
using UnityEngine;

public class AppMainManager : MonoBehaviour
{
    //シングルトン
    private static AppMainManager myInstance;

    public static AppMainManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(AppMainManager)) as AppMainManager;
            }
            return myInstance;
        }
    }
    public void Awake()
    {
        if (myInstance == null || myInstance == this)
        {
            myInstance = this;
            //リロードをしても破棄されないように設定
            DontDestroyOnLoad(this.gameObject);

            BtnActController.AppButtonFlg = true;
            BtnActController.GameButtonFlg = true;
        }
        else { Destroy(this.gameObject); }
    }

    //以下解析でよく使われるというGUIの仮対策
    void OnGUI()
    {
        GUI.TextField(new Rect(0, 0, 1, 0), string.Empty);
    }

    //ガイダンスのインスタンス化
    private void InstanceGuidance(int GuidanceType)
    {
        // Buttons stay disabled for types 2 and 3 after the prefab is created. Only type 1 turns
        // them back on here. Any other value leaves AppButtonFlg false and shows nothing.
        BtnActController.AppButtonFlg = false;

        if (GuidanceType == 1)
        {
            AdsManager.instance.ctrlWallAdView("imobile");
            BtnActController.AppButtonFlg = true;
            BtnActController.GameButtonFlg = true;
        }
        else if (GuidanceType == 2)
        {
            MyLibrary.MyMethod._ObjectInstanceStart(
            "Guidance/Guidance_Gyallery", GameObject.FindWithTag("MainPanel").transform.FindChild("_SettingObject").transform, Vector3.one, new Vector3(0, -55, 0)
          );
        }
        else if (GuidanceType == 3)
        {
            MyLibrary.MyMethod._ObjectInstanceStart(
            "Guidance/Guidance_Staff", GameObject.FindWithTag("MainPanel").transform.FindChild("_SettingObject").transform, Vector3.one, new Vector3(0, -55, 0)
          );
        }
    }
}
