using UnityEngine;

//ゲームメイン
public class GameMain : GameManager
{
    //ガイダンスから戻ったときに立てるフラグ
    public static bool GameMainFlg;

    //ゲームスタート処理
    protected override void Game_IStart()
    {
        //最初のポーズ（Nolmal_1～3からランダム）
        GetCharaTag_or_AnimationChange();
    }
}
