/*
 * Tests that build screens: CSV question text grouped into five-row questions, gallery lists laid
 * out from saved flags, and guidance screens or a wall ad opened by type and closed after a count
 * of taps. Further tests cover black fades that remove themselves under the effect panel and an
 * end-of-animation event forwarded to the main panel. BuildScreens gives the screen tests the boot
 * objects, panels and stored prefabs they need.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// Counts each Ended message it receives, so a test can check that a message sent by name
    /// arrived.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public int intCount;
        void Ended() { intCount++; }
    }

    static Transform Child(string strTag, int Index = 0) => GameObject.FindWithTag(strTag).transform.GetChild(Index);

    /// <summary>
    /// FindChild is the older Unity name for Transform.Find.
    /// </summary>
    static Transform SettingObject => GameObject.FindWithTag("MainPanel").transform.FindChild("_SettingObject");

    void BuildScreens()
    {
        Host.BuildBoot("data");
        Host.BuildPanels();
        Host.StorePrefabs();
    }

    [Fact]
    public void CSVReader_GroupsFiveRowsAQuestion_AndLoadsOnce()
    {
        // Twelve rows of three fields. With five rows per question this gives 12 / 5 = 2 groups,
        // and rows 10 and 11 are dropped. Only the first two fields are kept, so LoadText[1, 4, 1]
        // is row 5 + 4 = 9, field 1, which is "r9".
        string strQuestions = string.Concat(Enumerable.Range(0, 12).Select(intRow => "q" + intRow + ",r" + intRow + ",x\r\n"));
        Host.Make<CSVReader>("CSVReader", setup: c =>
        {
            Host.Set(c, "CSV_Question", new TextAsset(strQuestions));
            // Two result rows of two fields, so LoadResultsText[1, 1] is "b".
            Host.Set(c, "CSV_Results", new TextAsset("A,a\nB,b\n"));
        });
        string[,,] LoadText = GameManager.LoadText;
        Assert.Equal(new[] { 2, 5, 2 }, new[] { LoadText.GetLength(0), LoadText.GetLength(1), LoadText.GetLength(2) });
        Assert.Equal("q5", LoadText[1, 0, 0]);
        Assert.Equal("r9", LoadText[1, 4, 1]);
        Assert.Equal("b", GameManager.LoadResultsText[1, 1]);

        // A second boot leaves the very same array, so the CSV loads once per run.
        Host.BuildBoot("data");
        Assert.Same(LoadText, GameManager.LoadText);
    }

    [Fact]
    public void Gallery_OpensEntriesMarkedOne_StacksThem95Apart_AndFadesIn()
    {
        BuildScreens();
        // Marks gallery entry 2 as open before the screen is built.
        GameDataManager.Instance._SAVEGameDate("Gallery", 2);
        GameDataManager.Instance._SceneMoveFlg = true;
        GalleryCintroller C_Gallery = Host.Gallery<GalleryCintroller>("Gallery");
        // Opening the gallery is expected to clear _SceneMoveFlg and put a black fade first under
        // EffectPanel.
        Assert.False(GameDataManager.Instance._SceneMoveFlg);
        Assert.Equal("Effect_Brack(Clone)", Child("EffectPanel").gameObject.name);

        Engine.Step(0.1f);
        // After one step the list holds nine entries, and closed entries get no AppButtonManager.
        // Open entry 2 gets argument 3 and sprite GalleryButton3, and sits at y = -95 × 2 = -190.
        Transform List = C_Gallery.ParentObj_1.transform;
        Assert.Equal(9, List.childCount);
        Assert.Null(List.GetChild(1).GetComponent<AppButtonManager>());
        Transform Open = List.GetChild(2);
        Assert.Equal(3, Open.GetComponent<AppButtonManager>().intArgument);
        Assert.Equal("GalleryButton3", Open.FindChild("img").GetComponent<UISprite>().spriteName);
        Assert.Equal(new Vector3(0, -190, 0), Open.localPosition);
        Assert.True(BtnActController.AppButtonFlg);

        // Destroying the gallery is expected to stop every tween, so this tween ends up disabled.
        iTween C_Tween = new GameObject("Tween").AddComponent<iTween>();
        Object.Destroy(C_Gallery.gameObject);
        Engine.Step(0.1f);
        Assert.False(C_Tween.enabled);
    }

    [Fact]
    public void MiniGallery_NamesResultsAToEThenF_110Apart()
    {
        BuildScreens();
        // With every entry open, the sprite-name suffixes from character 11 onward read A to E for
        // the first five entries and F after that. Entry 2 sits at y = -110 × 2 = -220.
        GameDataManager.Instance.setAllPlayerPrefs();
        Transform List = Host.Gallery<GalleryCintroller_Mini>("GalleryMini").ParentObj_1.transform;
        Engine.Step(0.1f);
        Assert.Equal("ABCDEFFFF", string.Concat(Enumerable.Range(0, 9).Select(intIndex => List.GetChild(intIndex).GetComponent<UISprite>().spriteName.Substring(11))));
        Assert.Equal(new Vector3(0, -220, 0), List.GetChild(2).localPosition);
    }

    [Fact]
    public void Guidance_WallAdOrScreen_ClosesAfterSkipCountTaps()
    {
        BuildScreens();
        GameObject goApp = AppMainManager.Instance.gameObject;
        BtnActController.GameButtonFlg = false;
        // Type 1 opens no screen. It requests one wall ad, listed as "imobile", and turns both
        // button flags on.
        goApp.SendMessage("InstanceGuidance", 1);
        Assert.Equal(new[] { "imobile" }, AdsManager.instance.WallAdRequests);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);

        foreach (int intType in new[] { 2, 3 })
        {
            BtnActController.GameButtonFlg = false;
            // The two passes differ in GamePlayFlg, and closing is expected to turn on GameMainFlg
            // for type 3 and GameButtonFlg for type 2.
            GameManager.GamePlayFlg = intType == 3;
            goApp.SendMessage("InstanceGuidance", intType);
            Transform Guidance = SettingObject.GetChild(0);
            Assert.Equal(intType == 2 ? "Guidance_Gyallery(Clone)" : "Guidance_Staff(Clone)", Guidance.gameObject.name);
            // The guidance screen sits under _SettingObject at y = -55, and the top banner is
            // hidden while it shows.
            Assert.Equal(new Vector3(0, -55, 0), Guidance.localPosition);
            Engine.Step(0.1f);
            Assert.False(AdsManager.instance.BannerView[AdsView.bannertop]);

            Guidane C_Guidane = Guidance.GetComponent<Guidane>();
            // SkipCount taps and one second of waiting don't close the screen. The next tap starts
            // closing and turns off the app buttons. The screen is gone between 0.5 and 0.75
            // seconds later, after which the top banner returns while the bottom banner stays
            // hidden.
            for (int intTap = 0; intTap < C_Guidane.SkipCount; intTap++) { C_Guidane.CloseGuidane(); }
            Engine.Step(1);
            Assert.True(Guidance != null);
            C_Guidane.CloseGuidane();
            Assert.False(BtnActController.AppButtonFlg);
            Engine.Step(0.5f);
            Assert.True(Guidance != null);
            Engine.Step(0.25f);
            Assert.True(Guidance == null);
            Assert.True(AdsManager.instance.BannerView[AdsView.bannertop]);
            Assert.False(AdsManager.instance.BannerView[AdsView.bannerunder]);
            Assert.True(BtnActController.AppButtonFlg);
            Assert.Equal(intType == 3, GameMain.GameMainFlg);
            Assert.Equal(intType == 2, BtnActController.GameButtonFlg);
        }
    }

    [Fact]
    public void BrackInAndOut_FadeUnderEffectPanel_ThenRemoveThemselves()
    {
        Host.BuildPanels();
        Host.StorePrefabs();
        // Brack_OUT raises alpha from 0 to 1, reaching 0.5 at 0.4 s and 1 at 0.8 s, and then
        // removes itself. Brack_IN mirrors this down to 0.
        GameManager.Brack_OUT();
        Transform Fade = Child("EffectPanel");
        Engine.Step(0.4f);
        Assert.Equal(0.5f, Fade.GetComponent<UISprite>().alpha);
        Engine.Step(0.4f);
        Assert.Equal(1f, Fade.GetComponent<UISprite>().alpha);
        Assert.True(Fade == null);

        GameManager.Brack_IN();
        Fade = Child("EffectPanel");
        Engine.Step(0.8f);
        Assert.Equal(0f, Fade.GetComponent<UISprite>().alpha);
        Assert.True(Fade == null);

        // After Reset no panels exist, and Brack_IN is expected to create no fade object.
        Engine.Reset();
        Host.StorePrefabs();
        GameManager.Brack_IN();
        Assert.Null(Object.FindObjectOfType(typeof(EndAnimeTarget)));
    }

    [Fact]
    public void EndAnimeTarget_SendsItsEventToMainPanel_UnlessEmpty()
    {
        Host.BuildPanels();
        Receiver C_Receiver = GameObject.FindWithTag("MainPanel").AddComponent<Receiver>();
        EndAnimeTarget C_Target = Host.Make<EndAnimeTarget>("Effect", setup: c => c.stEndEvent = "Ended");
        // EndEvent sends stEndEvent to MainPanel, which is counted once, and then destroys the
        // effect.
        C_Target.EndEvent();
        Engine.Step(0.1f);
        Assert.Equal(1, C_Receiver.intCount);
        Assert.True(C_Target == null);

        // With an empty event name EndEvent sends nothing, and blDestroyFlg false keeps the object
        // alive. EndEvent_SetString sends the name it is given, so the count rises by exactly one.
        C_Target = Host.Make<EndAnimeTarget>("Effect", setup: c => { c.stEndEvent = string.Empty; c.blDestroyFlg = false; });
        C_Target.EndEvent();
        C_Target.EndEvent_SetString("Ended");
        Engine.Step(0.1f);
        Assert.Equal(2, C_Receiver.intCount);
        Assert.True(C_Target != null);
    }
}
