/*
 * Shows a guidance panel that hides both banners while open and closes once the player has tapped
 * past it SkipCount times.
 */
using UnityEngine;
using System.Collections;

public class Guidane : MonoBehaviour
{
    //説明をスキップする回数
    public int SkipCount;
    private int intCount;

    //演出再生中フラグ
    private bool IePlayFlg;

    private void Awake()
    {
        BtnActController.AppButtonFlg = true;
    }
    private void Start()
    {
        AdsManager.instance.ctrlBannerView(AdsView.bannertop,false);
        AdsManager.instance.ctrlBannerView(AdsView.bannerunder, false);
    }

    public void CloseGuidane()
    {
        // intCount counts ignored calls: with SkipCount 2, the first two calls only increment it
        // and the third starts Close, while 0 closes on the first call. IePlayFlg blocks repeats
        // once closing starts.
        if (!IePlayFlg && intCount >= SkipCount)
        {
            BtnActController.AppButtonFlg = false;
            IePlayFlg = true;
            StartCoroutine("Close");
        }
        else if (!IePlayFlg)
        {
            intCount += 1;
        }
    }

    private IEnumerator Close()
    {
        float WaitTime = 0.75f;

        yield return new WaitForSeconds(WaitTime);

        // Destroy takes effect at the end of the frame, so the lines below still run: banners come
        // back and input is handed to GameMain or the game buttons.
        Destroy(gameObject);
        AdsManager.instance.ctrlBannerView(AdsView.bannertop, true);
       AdsManager.instance.ctrlBannerView(AdsView.bannerunder, TopSceneController.TopSceneFlg);

        Resources.UnloadUnusedAssets();

        BtnActController.AppButtonFlg = true;

        if (GameManager.GamePlayFlg) { GameMain.GameMainFlg = true; }
        else { BtnActController.GameButtonFlg = true; }
    }
}
