/*
 * Holds game-wide static state shared with other scripts: the text arrays filled by CSVReader,
 * CSVLoadFlg, and GamePlayFlg, which Guidane reads when it closes. Because the flags are static,
 * Awake sets GamePlayFlg only on the first GameManager in the process, and Start registers sounds
 * only once. Ad views are set and the virtual Game_IStart hook runs on every Start. Derived
 * classes override Game_IStart and use the two character helpers, which cache the CharaManager
 * found on the object tagged Chara.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    //CSV
    public const int TextLineCount = 5;

    //ゲーム情報初期化のフラグ
    private static bool GameManagerInitFlg;

    //CSV
    public static bool CSVLoadFlg;

    public static string[,,] LoadText;
    public static string[,] LoadResultsText;

    //スクリプト
    private CharaManager C_CharaManager;

    private static bool AwakeFlg;

    public static bool GamePlayFlg = false;

    //ゲーム情報初期化
    public void Awake()
    {
        if (GameManagerInitFlg == false)
        {
            GamePlayFlg = true;
            GameManagerInitFlg = true;
        }
    }

    private void Start()
    {
        if (AwakeFlg == false)
        {
            GC.C_AudioManager._SetData("BGM_GameMain", enumSoundType.BGM, true, 1, true);

            GC.C_AudioManager._SetData("SE_Button", enumSoundType.SE, true, 1, false);

            GC.C_AudioManager._SetData("SE_GameStart", enumSoundType.SE, true, 1, false);

            AwakeFlg = true;
        }

        // Ads are set before Game_IStart runs, so a derived start sees them in place. The bottom
        // banner follows TopSceneController.TopSceneFlg, while the top banner is always shown.
        AdsManager.instance.ctrlIconView(AdsIcon.IconMain, AdsUseDefine.Instance.AdsIconDisplaySizeViewFlg);

        AdsManager.instance.ctrlBannerView(AdsView.bannertop, true);
        AdsManager.instance.ctrlBannerView(AdsView.bannerunder, TopSceneController.TopSceneFlg);
        Game_IStart();
    }

    //ゲームスタート処理。派生クラスにて使うことを前提とする
    protected virtual void Game_IStart()
    {
    }

    //キャララクター画像指定
    protected void GetCharaTag_or_AnimationChange(EnumCharaTupe EnumType)
    {
        if (null == C_CharaManager)
        {
            C_CharaManager = GameObject.FindGameObjectWithTag("Chara").GetComponent<CharaManager>();
        }

        C_CharaManager.ChangeCharaStand(EnumType);
    }

    //キャララクター画像指定
    protected void GetCharaTag_or_AnimationChange(int Index = 0)
    {
        const int MaxValue = 3;

        int IndexValue = 0;


        // Random.Range with integers excludes its upper bound, so Index 0 picks 1, 2 or 3 at
        // random. Explicit values 1 to 6 select Nolmal_1 to Nolmal_6, and 7 or any other value
        // leaves the character unchanged.
        if (Index == 0) { IndexValue = Random.Range(1, MaxValue + 1); }
        else { IndexValue = Index; }

        if (null == C_CharaManager)
        {
            C_CharaManager = GameObject.FindGameObjectWithTag("Chara").GetComponent<CharaManager>();
        }

        switch (IndexValue)
        {
            case 1:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_1);
                break;
            case 2:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_2);
                break;
            case 3:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_3);
                break;
            case 4:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_4);
                break;
            case 5:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_5);
                break;
            case 6:
                C_CharaManager.ChangeCharaStand(EnumCharaTupe.Nolmal_6);
                break;
            case 7:
                break;
        }
    }

    //イベント聞く
    public static void Brack_IN()
    {
        // Does nothing when no object is tagged EffectPanel. Otherwise it creates the Effect_Brack
        // prefab under that panel, starts an alpha tween on it and marks its EndAnimeTarget to
        // destroy it on EndEvent.
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {
            GameObject EEventObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
            "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform
          );
            MyLibrary.MyMethod._setTweenAlpha(ref EEventObj, 0.8f, 1, 0);

            EEventObj.GetComponent<EndAnimeTarget>().blDestroyFlg = true;

            EEventObj = null;
        }
    }

    public static void Brack_OUT()
    {
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {
            GameObject EEventObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(
            "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform
          );
            // Same as Brack_IN except that the last two tween values are swapped, 0 and 1 instead
            // of 1 and 0.
            MyLibrary.MyMethod._setTweenAlpha(ref EEventObj, 0.8f, 0, 1);

            EEventObj.GetComponent<EndAnimeTarget>().blDestroyFlg = true;

            EEventObj = null;
        }
    }
}
