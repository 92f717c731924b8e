/*
 * Keeps a small set of named flag strings in PlayerPrefs and mirrors them in C_GameData. Awake of
 * the first registered instance records the array length and runs LOADGameDate. That method writes
 * each entry's initial string for any key not yet stored, then reads every key back into memory.
 * Reads go through _ReturnGameData and _ReturnGameOnlyData, which match entries by PrsDataName,
 * and writes replace one character and save at once. A later instance neither replaces the
 * singleton nor destroys itself, and because its MAX_PrsDATA stays zero, its own loops do nothing.
 */
using UnityEngine;

//GameDataの保存と読み込みを管理
public class GameDataManager : MonoBehaviour
{
    //最大数
    public const int MaxResults = 6;

    //プレイヤープレフデータの最大数
    private int MAX_PrsDATA;

    //シングルトン
    private static GameDataManager myInstance;
    public static GameDataManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameDataManager)) as GameDataManager;
            }
            return myInstance;
        }
    }

    //ローカルデータ
    [SerializeField]
    public ClassGameData[] C_GameData = new ClassGameData[2];

    //選択されたデータ番号
    public int _ResultsNo { get; set; }

    //出てきた割合
    public float _Percentage { get; set; }

    //シーン移動管理
    public bool _SceneMoveFlg { get; set; }

    private void Awake()
    {
        if (null == myInstance || myInstance == this)
        {
            //このインスタンスを代入する
            myInstance = this;

            //データの格納状態（プレフ格納数）
            MAX_PrsDATA = C_GameData.Length;

            //データのロード処理
            LOADGameDate();
        }
    }

    //データのロード
    private void LOADGameDate()
    {
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            if (false == PlayerPrefs.HasKey(C_GameData[intFor].PrsDataName))
            {
                //flg_intFor がfalseの場合（はじめてゲームを起動したとき）
                C_GameData[intFor].InitData();

                //DataNameのPrsデータに、GameData.PrsDateを保存！
                SetPrsDate(C_GameData[intFor].PrsDataName, C_GameData[intFor].PrsData);
            }
        }

        //データの読み込み
        GetPrsDate();
    }

    //データの保存
    public void _SAVEGameDate(string prsName, int Index, char Data = '1')
    {
        // Only the first entry whose name matches is changed. An unknown name changes nothing and
        // only logs.
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            // Replaces one character: "000000000" with Index 2 and the default '1' becomes
            // "001000000". Index must lie within the string, or Substring throws.
            if (prsName == C_GameData[intFor].PrsDataName)
            {
                //strプレフ取得
                string strPrefsDate = C_GameData[intFor].PrsData;
                //けす
                C_GameData[intFor].PrsData =
                strPrefsDate.Substring(0, Index) + Data + strPrefsDate.Substring(Index + 1);

                //DataNameのPrsデータに、GameData.PrsDateを保存！
                SetPrsDate(C_GameData[intFor].PrsDataName, C_GameData[intFor].PrsData);

                return; //下まで抜ける
            }
        }

        Debug.Log("Don't_SAVE-DATA");   //該当なしならここまできてログがでる
    }

    //プレフに書く処理
    private void SetPrsDate(string prsName, string prsData)
    {
        PlayerPrefs.SetString(prsName, prsData);
        // Save writes PlayerPrefs to storage after every change instead of waiting for the
        // application to quit.
        PlayerPrefs.Save();
    }

    //プレフからの読み込み.起動時のみ使用
    private void GetPrsDate()
    {
        for (int intLoopCount = 0; intLoopCount < MAX_PrsDATA; intLoopCount++)
        {
            C_GameData[intLoopCount].PrsData = PlayerPrefs.GetString(C_GameData[intLoopCount].PrsDataName);
        }
    }

    //指定したGameデータを返す
    public string _ReturnGameData(string prsName)
    {
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            if (prsName == C_GameData[intFor].PrsDataName)
            {
                return C_GameData[intFor].PrsData;
            }
        }
        // An unknown name yields an empty string, which makes the gallery controllers build no
        // entries.
        return string.Empty;
    }

    //指定したインデックスのGameデータを返す
    public char _ReturnGameOnlyData(string prsName, int Index)
    {
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            if (prsName == C_GameData[intFor].PrsDataName)
            {
                return C_GameData[intFor].PrsData[Index];
            }
        }
        // A space is returned for an unknown name. An Index outside the string throws.
        return ' ';
    }

    //全てのデータを削除（初期化）
    public void deleteAllPlayerPrefs()
    {
        Debug.Log("deleteAllPlayerPrefs");
        // DeleteAll clears every PlayerPrefs key, not only the ones listed in C_GameData. The loop
        // then writes back each entry's initial string.
        PlayerPrefs.DeleteAll();

        //それぞれの初期化
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            C_GameData[intFor].InitData();
            //初期化した状態をセーブする.しないと表示データとプレフデータがあっていないことになるため
            SetPrsDate(C_GameData[intFor].PrsDataName, C_GameData[intFor].PrsData);
        }

        BtnActController.AppButtonFlg = true;
    }

    //全てのデータを最大値に
    public void setAllPlayerPrefs()
    {
        Debug.Log("setAllPlayerPrefs");
        for (int intFor = 0; intFor < MAX_PrsDATA; intFor++)
        {
            C_GameData[intFor].MaxData();
            SetPrsDate(C_GameData[intFor].PrsDataName, C_GameData[intFor].PrsData);
        }

        BtnActController.AppButtonFlg = true;
    }


    /// <summary>
    /// Holds one named flag string with its initial and all-set values, both editable in the
    /// Inspector. InitData and MaxData copy one of them into PrsData.
    /// </summary>
    [System.Serializable]
    public class ClassGameData
    {
        //プレフデータ初期化用
        [SerializeField]
        private string PrsDataInit = "000000000";

        //プレフデータ最大初期化用
        [SerializeField]
        private string PrsDataMAX = "111111111";
        //プレフ名
        public string PrsDataName;
        //ローカルデータの値
        [HideInInspector]
        public string PrsData;

        //プレフの値を初期化する処理
        public void InitData()
        {
            PrsData = PrsDataInit;
        }
        public void MaxData()
        {
            PrsData = PrsDataMAX;
        }
    }
}
