/*
 * Builds the gallery list from the "Gallery" flag string held by GameDataManager. Each '1' places
 * an openable entry and any other character a closed one, stacked downward under ParentObj_1.
 * Awake clears the scene-move flag and plays GameManager.Brack_IN before Start builds the list.
 * OnDestroy stops all iTween animations and unloads unused assets.
 */
using UnityEngine;

public class GalleryCintroller : MonoBehaviour {

    public GameObject ParentObj_1;

    //親オブジェクトと子2つをInstantiate

    private void Awake()
    {
        GameDataManager.Instance._SceneMoveFlg = false;

        GameManager.Brack_IN();
    }

    // Use this for initialization
    void Start()
    {
        SetObject();
    }

    void OnDestroy()
    {
        iTween.Stop();
        Resources.UnloadUnusedAssets();
    }

    private void SetObject()
    {
        const int SetNumValue = -95;
        int LoopCount;
        GameObject PrefaObjectO = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject PrefaObjectS = Resources.Load("Gallery/GalleryCLOSE") as GameObject;



        string strGalleryData = GameDataManager.Instance._ReturnGameData("Gallery");
        Debug.Log("strGalleryData" + strGalleryData);

        LoopCount = strGalleryData.Length;

        {
            GameObject ResultObj;

            for (int intLoopCount = 1; intLoopCount <= LoopCount; intLoopCount++)
            {
                // Positions are 1-based in the loop: the third character sets intArgument to 3,
                // sprite "GalleryButton3" and y = -95 * 2 = -190. An empty string creates nothing.
                if (strGalleryData[intLoopCount - 1] == '1')
                {
                    ResultObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                      PrefaObjectO, ParentObj_1.transform, Vector3.one, new Vector3(0, SetNumValue * (intLoopCount - 1), 0)
                    );

                    ResultObj.GetComponent<AppButtonManager>().intArgument = intLoopCount;
                    ResultObj.transform.FindChild("img").GetComponent<UISprite>().spriteName
                      = "GalleryButton" + intLoopCount.ToString("0");
                }
                else
                {

                    ResultObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                    PrefaObjectS, ParentObj_1.transform, Vector3.one, new Vector3(0, SetNumValue * (intLoopCount - 1), 0));
                }
                ResultObj = null;
            }
        }

        PrefaObjectO = null;
        PrefaObjectS = null;

        // App buttons are turned back on only after the whole list exists.
        BtnActController.AppButtonFlg = true;
    }
}
