using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene and the game's flags are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the program: an empty scene, no saved data, every flag false.
public abstract class GameTest
{
    protected GameTest()
    {
        string strFile = Path.Combine(Path.GetTempPath(), "PlayerPrefs.test.txt");
        System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", strFile);
        File.Delete(strFile);
        Engine.Reset();
        AdsManager.instance = new AdsManager();
        foreach (string strFlag in new[] { "GameManagerInitFlg", "AwakeFlg", "CSVLoadFlg", "GamePlayFlg" })
        {
            typeof(GameManager).GetField(strFlag, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, false);
        }
        BtnActController.AppButtonFlg = BtnActController.GameButtonFlg = false;
        GameMain.GameMainFlg = TopSceneController.TopSceneFlg = false;
    }
}
