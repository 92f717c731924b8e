/*
 * Tests the persistent managers. An AppMainManager survives scene loads while a duplicate is
 * destroyed at the end of the frame, and both managers work when read before their own Awake.
 * GameDataManager keeps one nine-character flag string per data name in PlayerPrefs. The GameTest
 * constructor deletes the PlayerPrefs file, so each test starts with no saved keys.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
    [Fact]
    public void AppMainManager_FirstIsKeptAcrossLoads_SecondIsDestroyedAtFrameEnd()
    {
        AppMainManager C_First = Host.Make<AppMainManager>("AppMainManager");
        // The first instance turns on both button flags.
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);

        BtnActController.AppButtonFlg = false;
        // A duplicate doesn't set AppButtonFlg again. It lives until the frame step and then
        // compares equal to null, as a destroyed Unity object does.
        AppMainManager C_Second = Host.Make<AppMainManager>("AppMainManager");
        Assert.False(BtnActController.AppButtonFlg);
        Assert.True(C_Second != null);
        Engine.Step(0.1f);
        Assert.True(C_Second == null);
        Assert.Same(C_First, AppMainManager.Instance);

        // LoadScene removes ordinary objects such as goOther, while the first manager and its
        // Instance stay.
        GameObject goOther = new GameObject("Other");
        Engine.LoadScene();
        Assert.True(goOther == null);
        Assert.Same(C_First, AppMainManager.Instance);
    }

    //Awakeより先にInstanceを読むコンポーネント
    class ReadsInstances : MonoBehaviour
    {
        /// <summary>
        /// This Awake runs before the managers' own Awake, so both Instance properties must already
        /// return an object on their first read.
        /// </summary>
        void Awake() { Assert.NotNull(AppMainManager.Instance); Assert.NotNull(GameDataManager.Instance); }
    }

    [Fact]
    public void Managers_ReadBeforeTheirAwake_StillSetUpAndLoad()
    {
        GameObject goScene = new GameObject("Scene");
        // Keeping the root inactive lets all three components be added before any Awake runs.
        // Activating the root afterwards wakes them together.
        goScene.SetActive(false);
        Host.Child(goScene.transform, "Reader").AddComponent<ReadsInstances>();
        AppMainManager C_App = Host.Child(goScene.transform, "AppMainManager").AddComponent<AppMainManager>();
        Host.Child(goScene.transform, "GameDataManager").AddComponent<GameDataManager>().C_GameData =
            new[] { new GameDataManager.ClassGameData { PrsDataName = "Gallery" } };
        goScene.SetActive(true);
        Engine.Step(0.1f);

        Assert.True(C_App != null);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
        // Gallery had no saved key and reads back as nine zeros, which shows the early read still
        // led to the data load.
        Assert.Equal("000000000", GameDataManager.Instance._ReturnGameData("Gallery"));
    }

    [Fact]
    public void GameDataManager_WritesMissingKeys_SavesOneFlag_AndKeepsItAcrossRestart()
    {
        // A key saved before start-up is kept, because only absent keys receive the all-zero
        // default.
        PlayerPrefs.SetString("Results", "010000000");
        GameDataManager C_Data = Host.BuildGameData();
        Assert.Equal("000000000", PlayerPrefs.GetString("Gallery"));
        Assert.Equal("010000000", C_Data._ReturnGameData("Results"));

        // Saving index 2 sets the third character, so "000000000" becomes "001000000". An unknown
        // name is ignored: it reads back as empty or as a space, and no PlayerPrefs key is written
        // for it.
        C_Data._SAVEGameDate("Gallery", 2);
        C_Data._SAVEGameDate("Unknown", 0);
        Assert.Equal("001000000", C_Data._ReturnGameData("Gallery"));
        Assert.Equal('1', C_Data._ReturnGameOnlyData("Gallery", 2));
        Assert.Equal(' ', C_Data._ReturnGameOnlyData("Unknown", 2));
        Assert.Equal(string.Empty, C_Data._ReturnGameData("Unknown"));
        Assert.False(PlayerPrefs.HasKey("Unknown"));

        // Reset doesn't delete the PlayerPrefs file, so a rebuilt manager reads the saved flag
        // back.
        Engine.Reset();
        Assert.Equal("001000000", Host.BuildGameData()._ReturnGameData("Gallery"));
    }

    [Fact]
    public void GameDataManager_SetAllAndDeleteAll_SaveEveryEntryAndEnableButtons()
    {
        GameDataManager C_Data = Host.BuildGameData();
        // setAllPlayerPrefs writes all ones to each entry and turns AppButtonFlg on.
        C_Data.setAllPlayerPrefs();
        Assert.Equal("111111111", PlayerPrefs.GetString("Results"));
        Assert.True(BtnActController.AppButtonFlg);

        BtnActController.AppButtonFlg = false;
        PlayerPrefs.SetString("Other", "1");
        // deleteAllPlayerPrefs removes every key, including "Other", which the manager doesn't
        // own. It then writes zeros to each entry, both in PlayerPrefs and in memory, and turns
        // the button flag back on.
        C_Data.deleteAllPlayerPrefs();
        Assert.False(PlayerPrefs.HasKey("Other"));
        Assert.Equal("000000000", PlayerPrefs.GetString("Gallery"));
        Assert.Equal("000000000", C_Data._ReturnGameData("Results"));
        Assert.True(BtnActController.AppButtonFlg);
    }
}
