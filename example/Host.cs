// The engine's and the editor's part: builds the scene's objects and the prefabs as the editor
// made them, each inactive until its fields are set as the engine's serializer would set them.
// Sprites are blank placeholders: only their names count.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Host keeps the engine's and the editor's part in one static class, so scene objects and prefabs
/// are built before the example runs any frame.
/// </summary>
public static class Host
{
    //キャラクターのアニメーション名（EnumCharaTupeの順）
    public static readonly string[] Clips =
        "TyepA TyepB TyepC TyepD TyepE TyepF Nolmal_1 Nolmal_2 Nolmal_3 Nolmal_4 Nolmal_5 Nolmal_6".Split(' ');

    //非アクティブで作り、値を設定してからアクティブにする
    public static T Make<T>(string name, string tag = "Untagged", System.Action<T> setup = null) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name) { tag = tag };
        // Deactivating first keeps AddComponent from running Awake, since Engine.Wake only wakes
        // objects active in the hierarchy; the component's fields are set before it wakes.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        setup?.Invoke(component);
        // Activation calls Engine.Wake, which runs Awake here and on any other unwoken component
        // whose object is now active.
        go.SetActive(true);
        return component;
    }

    //シリアライズされる値の設定（privateのSerializeFieldも）
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static GameObject Child(Component parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    //フレームを進める
    public static void Frames(float seconds)
    {
        // The step count is seconds / 0.1 rounded, e.g. Frames(1) runs ten steps and Frames(0.4f)
        // four.
        for (int intFrame = 0; intFrame < System.Math.Round(seconds / 0.1f); intFrame++) { Engine.Step(0.1f); }
    }

    //起動時のオブジェクト
    public static void BuildBoot(string dataFolder)
    {
        Make<AppMainManager>("AppMainManager");
        BuildGameData();
        // The CSV assets are set before the reader wakes; a missing file makes File.ReadAllText
        // throw.
        Make<CSVReader>("CSVReader", setup: c =>
        {
            Set(c, "CSV_Question", new TextAsset(File.ReadAllText(Path.Combine(dataFolder, "CSV_Question.csv"))));
            Set(c, "CSV_Results", new TextAsset(File.ReadAllText(Path.Combine(dataFolder, "CSV_Results.csv"))));
        });
        Make<AudioManager>("AudioManager");
    }

    //セーブデータ（GalleryとResults）
    public static GameDataManager BuildGameData()
    {
        return Make<GameDataManager>("GameDataManager", setup: c => c.C_GameData = new[]
        {
            new GameDataManager.ClassGameData { PrsDataName = "Gallery" },
            new GameDataManager.ClassGameData { PrsDataName = "Results" }
        });
    }

    //MainPanelとその_SettingObject、EffectPanel
    public static void BuildPanels()
    {
        // Bare objects, found later by the MainPanel and EffectPanel tags, and _SettingObject by
        // name under MainPanel.
        GameObject goMain = new GameObject("MainPanel") { tag = "MainPanel" };
        new GameObject("_SettingObject").transform.parent = goMain.transform;
        new GameObject("EffectPanel") { tag = "EffectPanel" };
    }

    //Resourcesのプレハブ
    public static void StorePrefabs()
    {
        // Every prefab also gets a UISprite on its root from Prefab; GalleryOPEN adds a button and
        // an img child sprite, which the example's gallery list reads.
        Prefab("Gallery/GalleryOPEN", go => Child(go.AddComponent<AppButtonManager>(), "img").AddComponent<UISprite>());
        Prefab("Gallery/GalleryCLOSE", go => { });
        Prefab("Effect/Effect_Brack", go => go.AddComponent<EndAnimeTarget>().stEndEvent = string.Empty);
        // The example taps a guidance SkipCount + 1 times: two taps here, three for the staff one.
        Prefab("Guidance/Guidance_Gyallery", go => go.AddComponent<Guidane>().SkipCount = 1);
        Prefab("Guidance/Guidance_Staff", go => go.AddComponent<Guidane>().SkipCount = 2);
    }

    static void Prefab(string path, System.Action<GameObject> setup)
    {
        // The name is the text after the first slash, e.g. GalleryOPEN; with no slash IndexOf
        // gives -1 and the whole path stays.
        GameObject go = new GameObject(path.Substring(path.IndexOf('/') + 1));
        // Inactive so no component wakes; Store then removes it and its children from the scene
        // and marks it active, so copies start active.
        go.SetActive(false);
        go.AddComponent<UISprite>();
        setup(go);
        Resources.Store(path, go);
    }

    //キャラクター。部位は子オブジェクト、小道具は3つずつ
    public static CharaManager BuildChara()
    {
        return Make<CharaManager>("Chara", "Chara", c =>
        {
            // Only fields declared on CharaDeclaration are filled: a GameObject field gets a
            // same-named child, a UISprite field a child with a sprite, and each array field three
            // children, e.g. goDesk_1 to goDesk_3.
            foreach (FieldInfo field in typeof(CharaDeclaration).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(GameObject)) { field.SetValue(c, Child(c, field.Name)); }
                else if (field.FieldType == typeof(UISprite)) { field.SetValue(c, Child(c, field.Name).AddComponent<UISprite>()); }
                else { field.SetValue(c, new[] { Child(c, field.Name + "_1"), Child(c, field.Name + "_2"), Child(c, field.Name + "_3") }); }
            }
            c.C_CharaFaceChange = c.gameObject.AddComponent<CharaFaceChange>();
            c.C_CharaFaceChange.uisFace_Eye = Child(c, "Eye").AddComponent<UISprite>();
            c.C_CharaFaceChange.uisFace_Mouth = Child(c, "Mouth").AddComponent<UISprite>();
            c.Am = c.gameObject.AddComponent<Animation>();
            foreach (string strClip in Clips) { c.Am.AddClip("Chara@" + strClip); }
        });
    }

    //ギャラリー。一覧は自身の子に作る
    public static T Gallery<T>(string name) where T : MonoBehaviour, new()
    {
        // Set reaches private fields too; the list parent is a List child of the gallery itself.
        return Make<T>(name, setup: c => Set(c, "ParentObj_1", Child(c, "List")));
    }

    //ポーズの内容：アニメーション、画像、顔、表示中の部位と小道具
    public static string PoseText(CharaManager C_Chara)
    {
        Transform Chara = C_Chara.transform;
        CharaFaceChange Face = C_Chara.C_CharaFaceChange;
        // Array.Find gives null when no clip plays, printed as nothing; the right hand shows
        // TypeA's sprite only while goHand_R_TypeA is active, and on: lists active direct children
        // whose names start with go.
        return "clip " + System.Array.Find(Clips, strClip => C_Chara.Am.IsPlaying("Chara@" + strClip))
            + "; " + C_Chara.uisHuku.spriteName + ", " + C_Chara.uisHand_L_TypeA.spriteName
            + ", " + (C_Chara.goHand_R_TypeA.activeSelf ? C_Chara.uisHand_R_TypeA : C_Chara.uisHand_R_TypeB_2).spriteName
            + (C_Chara.goEye_Ef.activeSelf ? ", " + C_Chara.uisEye_Ef.spriteName : "")
            + "; face " + Face.uisFace_Eye.spriteName + " " + Face.uisFace_Mouth.spriteName + "; on:"
            + string.Concat(Enumerable.Range(0, Chara.childCount).Select(intIndex => Chara.GetChild(intIndex).gameObject)
                .Where(goPart => goPart.name.StartsWith("go") && goPart.activeSelf).Select(goPart => " " + goPart.name));
    }
}
