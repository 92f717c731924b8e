// Host example: plays the engine's part. It builds the scene, runs frames and presses the buttons
// as a player would, then prints what the game's scripts produced, job by job.
using System.Linq;
using UnityEngine;

Host.BuildBoot("data");
Host.BuildPanels();
Host.StorePrefabs();
CharaManager C_Chara = Host.BuildChara();
Host.Make<GameMain>("GameMain");
GalleryCintroller C_Gallery = Host.Gallery<GalleryCintroller>("Gallery");
GalleryCintroller_Mini C_GalleryMini = Host.Gallery<GalleryCintroller_Mini>("GalleryMini");
// Ten 0.1 s steps run Start and Update for everything just built.
Host.Frames(1);

Say("CSV", GameManager.LoadText.GetLength(0) + " questions, " + GameManager.LoadResultsText.GetLength(0) + " results");
Say("Start", "sounds " + string.Join(", ", GC.C_AudioManager.SoundList.Keys) + "; GamePlayFlg " + GameManager.GamePlayFlg + "; " + Ads());
Pose("Opening pose");
Say("Gallery", List(C_Gallery.ParentObj_1));
Say("Mini gallery", List(C_GalleryMini.ParentObj_1));

GameDataManager.Instance._SAVEGameDate("Gallery", 2);
// Destroy only queues the object; the next step's end removes it, so the old gallery is gone
// before its replacement is built.
Object.Destroy(C_Gallery.gameObject);
Host.Frames(0.1f);
C_Gallery = Host.Gallery<GalleryCintroller>("Gallery");
Host.Frames(0.1f);
Say("Gallery after unlocking entry 3", List(C_Gallery.ParentObj_1));

GameObject goApp = AppMainManager.Instance.gameObject;
// SendMessage with one argument calls every one-parameter InstanceGuidance method on the manager's
// components, and logs an error when none exists.
goApp.SendMessage("InstanceGuidance", 1);
Say("Guidance 1", Ads() + "; " + Flags());
foreach (int intType in new[] { 2, 3 })
{
    goApp.SendMessage("InstanceGuidance", intType);
    Host.Frames(0.1f);
    // Only the first child is read, so an earlier guidance still under _SettingObject would be
    // reported instead.
    Transform Guidance = GameObject.FindWithTag("MainPanel").transform.FindChild("_SettingObject").GetChild(0);
    Say("Guidance " + intType, Guidance.gameObject.name + " at " + Guidance.localPosition + "; " + Ads());
    Guidane C_Guidane = Guidance.GetComponent<Guidane>();
    // The loop runs SkipCount + 1 times, e.g. three taps when SkipCount is 2.
    for (int intTap = 0; intTap <= C_Guidane.SkipCount; intTap++) { C_Guidane.CloseGuidane(); }
    Host.Frames(1);
    // Guidance == null turns true once the object is destroyed, because destroyed components
    // compare equal to null.
    Say("Guidance " + intType + " after " + (C_Guidane.SkipCount + 1) + " taps", "closed " + (Guidance == null) + "; " + Ads() + "; " + Flags());
}

foreach (EnumCharaTupe CharaType in new[] { EnumCharaTupe.Type_A, EnumCharaTupe.Nolmal_5, EnumCharaTupe.Nolmal_6 })
{
    C_Chara.ChangeCharaStand(CharaType);
    Pose(CharaType.ToString());
}

GameManager.Brack_OUT();
Transform Fade = GameObject.FindWithTag("EffectPanel").transform.GetChild(0);
UISprite C_FadeSprite = Fade.GetComponent<UISprite>();
// Each pass advances four 0.1 s steps and reports the fade sprite's alpha at 0.4 s and 0.8 s.
for (int intFrame = 0; intFrame < 2; intFrame++)
{
    Host.Frames(0.4f);
    Say("Fade out " + (intFrame + 1) * 0.4f + " s", "alpha " + C_FadeSprite.alpha + "; removed " + (Fade == null));
}

// After one step this shows whether the second manager removed itself and whether Instance still
// points at the first.
AppMainManager C_Second = Host.Make<AppMainManager>("AppMainManager");
Host.Frames(0.1f);
Say("Second AppMainManager", "removed " + (C_Second == null) + "; Instance is the first " + (AppMainManager.Instance.gameObject == goApp));
// A key that was never set reads as an empty string.
Say("Saved", "Gallery " + PlayerPrefs.GetString("Gallery") + ", Results " + PlayerPrefs.GetString("Results"));

static void Say(string job, string what) => System.Console.WriteLine("== " + job + ": " + what);

static string Ads() =>
    string.Join(", ", AdsManager.instance.BannerView.Select(pair => pair.Key + " " + (pair.Value ? "on" : "off"))
        .Concat(AdsManager.instance.IconView.Select(pair => pair.Key + " " + (pair.Value ? "on" : "off"))))
    + ", wall ads [" + string.Join(" ", AdsManager.instance.WallAdRequests) + "]";

static string Flags() =>
    "AppButtonFlg " + BtnActController.AppButtonFlg + ", GameButtonFlg " + BtnActController.GameButtonFlg + ", GameMainFlg " + GameMain.GameMainFlg;

static string List(GameObject goList) => string.Join("", Enumerable.Range(0, goList.transform.childCount).Select(intIndex =>
{
    Transform Entry = goList.transform.GetChild(intIndex);
    AppButtonManager C_Button = Entry.GetComponent<AppButtonManager>();
    // The sprite comes from an img child when there is one, else from the entry; an entry without
    // AppButtonManager is reported as locked.
    UISprite C_Sprite = (Entry.FindChild("img") ?? Entry).GetComponent<UISprite>();
    return "\n  " + (C_Button == null ? "locked" : "open, argument " + C_Button.intArgument + ", sprite " + C_Sprite.spriteName) + " at " + Entry.localPosition;
}));

// C_Chara is captured, so each call describes the current pose.
void Pose(string job) => Say(job, Host.PoseText(C_Chara));
