/*
 * Builds a compact version of the gallery list from the same "Gallery" flag string. Entries are
 * spaced 110 units apart, and each open entry's sprite is named with a letter instead of a number.
 * Unlike GalleryCintroller, it sets the sprite on the instantiated object itself rather than on an
 * "img" child. It also leaves the scene-move flag and the Brack_IN effect alone.
 */
using UnityEngine;

public class GalleryCintroller_Mini : MonoBehaviour
{

    public GameObject ParentObj_1;

    //親オブジェクトと子2つをInstantiate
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
        const int SetNumValue = -110;
        string letter = string.Empty;

        string strGalleryData = GameDataManager.Instance._ReturnGameData("Gallery");
        Debug.Log("strGalleryData" + strGalleryData);

        int LoopCount = strGalleryData.Length;

        GameObject PrefaObjectO = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject PrefaObjectS = Resources.Load("Gallery/GalleryCLOSE") as GameObject;

        {
            GameObject ResultObj;

            for (int intLoopCount = 1; intLoopCount <= LoopCount; intLoopCount++)
            {
                // Example: a '1' at the second character places the entry at y = -110 with letter
                // B.
                if (strGalleryData[intLoopCount - 1] == '1')
                {
                    ResultObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
                      PrefaObjectO, ParentObj_1.transform, Vector3.one, new Vector3(0, SetNumValue * (intLoopCount - 1), 0)
                    );

                    ResultObj.GetComponent<AppButtonManager>().intArgument = intLoopCount;
                    // Indexes 1 to 5 map to A to E and every index from 6 upward maps to F, so a
                    // string longer than six characters reuses "ResultList_F".
                    if (intLoopCount == 1) { letter = "A"; }
                    else if (intLoopCount == 2) { letter = "B"; }
                    else if (intLoopCount == 3) { letter = "C"; }
                    else if (intLoopCount == 4) { letter = "D"; }
                    else if (intLoopCount == 5) { letter = "E"; }
                    else { letter = "F"; }
                    ResultObj.GetComponent<UISprite>().spriteName = "ResultList_" + letter;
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

        BtnActController.AppButtonFlg = true;
    }
}
