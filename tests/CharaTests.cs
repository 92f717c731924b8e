/*
 * Tests that check pose changes on the character. Each pose value is expected to pick which child
 * parts stay active, set the face part names and play a matching clip, and each row is compared as
 * one summary string built by Host.PoseText. Other tests cover an enum value outside the listed
 * poses, the start-up work of GameMain and the index-to-pose mapping, which is reached through a
 * derived class. Each test starts from the empty scene and cleared flags set up by the GameTest
 * constructor.
 */
using UnityEngine;
using Xunit;

public class CharaTests : GameTest
{
    // Reaches the protected pose changes as a derived game class does.
    class PoseGame : GameMain
    {
        /// <summary>
        /// The test below expects indexes 1 to 6 to select Nolmal_1 to Nolmal_6, and index 7 to
        /// leave the current clip playing.
        /// </summary>
        public void Pose(int Index) => GetCharaTag_or_AnimationChange(Index);
        /// <summary>
        /// The enum overload passes a pose straight through, so Type_E is expected to play
        /// Chara@TyepE.
        /// </summary>
        public void Pose(EnumCharaTupe CharaType) => GetCharaTag_or_AnimationChange(CharaType);
    }

    /// <summary>
    /// Each row gives the clip name, the body and face part names, and after "on:" the children
    /// left active. Any child missing from that list must end up inactive, because the test turns
    /// every child on first.
    /// </summary>
    [Theory]
    [InlineData(EnumCharaTupe.Type_A, "clip TyepA; Chara_Sailor, Chara_HandLeft_A, Chara_HandRight_A, Chara_Me_A; face Chara_Eye_3 Chara_Mouth_6; on: goAcse goEye_Ef goHand_R_TypeB_1 goHand_R_TypeB_2 goPhone_1")]
    [InlineData(EnumCharaTupe.Type_B, "clip TyepB; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Phone, Chara_Me_B; face Chara_Eye_0 Chara_Mouth_0; on: goAcse goEye_Ef goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1")]
    [InlineData(EnumCharaTupe.Type_C, "clip TyepC; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Phone; face Chara_Eye_3 Chara_Mouth_0; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1 goDeskItem_1")]
    [InlineData(EnumCharaTupe.Type_D, "clip TyepD; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Desk; face Chara_Eye_3 Chara_Mouth_6; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1")]
    [InlineData(EnumCharaTupe.Type_E, "clip TyepE; Chara_Sailor, Chara_HandLeft_Desk, Chara_HandRight_Desk; face Chara_Eye_2 Chara_Mouth_7; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1 goDeskItem_3")]
    [InlineData(EnumCharaTupe.Type_F, "clip TyepF; Chara_Sailor, Chara_HandLeft_Desk, Chara_HandRight_Desk; face Chara_Eye_1 Chara_Mouth_6; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1")]
    [InlineData(EnumCharaTupe.Nolmal_1, "clip Nolmal_1; Chara_pajamas, Chara_HandLeft_Pajamas, Chara_HandRight_Dental; face Chara_Eye_0 Chara_Mouth_4; on: goHand_R_TypeB_2 goDesk_2")]
    [InlineData(EnumCharaTupe.Nolmal_2, "clip Nolmal_2; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Bag; face Chara_Eye_3 Chara_Mouth_0; on: goAcse goHand_R_TypeA")]
    [InlineData(EnumCharaTupe.Nolmal_3, "clip Nolmal_3; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Phone; face Chara_Eye_1 Chara_Mouth_1; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1 goDeskItem_2")]
    [InlineData(EnumCharaTupe.Nolmal_4, "clip Nolmal_4; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Lunch; face Chara_Eye_3 Chara_Mouth_5; on: goAcse goHand_R_TypeB_1 goHand_R_TypeB_2 goDesk_1 goDeskItem_1")]
    [InlineData(EnumCharaTupe.Nolmal_5, "clip Nolmal_5; Chara_Sailor, Chara_HandLeft_Sailor, Chara_HandRight_Train; face Chara_Eye_3 Chara_Mouth_0; on: goAcse goHand_R_TypeA goPivot_TrainBelt")]
    [InlineData(EnumCharaTupe.Nolmal_6, "clip Nolmal_6; Chara_pajamas, Chara_HandLeft_Pajamas, Chara_HandRight_Akubi; face Chara_Eye_0 Chara_Mouth_2; on: goAcse_Tawel goHand_R_TypeB_2")]
    public void ChangeCharaStand_ShowsOnlyThePosesPartsAndPlaysItsClip(EnumCharaTupe CharaType, string strExpected)
    {
        CharaManager C_Chara = Host.BuildChara();
        // Every part starts on, as if left over from the pose before.
        for (int intIndex = 0; intIndex < C_Chara.transform.childCount; intIndex++) { C_Chara.transform.GetChild(intIndex).gameObject.SetActive(true); }

        // ChangeCharaStand has to hide the parts this pose doesn't use as well as show the ones it
        // does, so no part from the pose before shows through.
        C_Chara.ChangeCharaStand(CharaType);

        // Comparing one whole string checks the clip, the part names and the visibility in a
        // single assertion, so any difference in any of them fails the row.
        Assert.Equal(strExpected, Host.PoseText(C_Chara));
    }

    [Fact]
    public void ChangeCharaStand_UnlistedTypeResetsTheViewAndReplaysTheLastClip_MissingClipPlaysNothing()
    {
        CharaManager C_Chara = Host.BuildChara();
        C_Chara.ChangeCharaStand(EnumCharaTupe.Type_A);
        // 99 matches no listed pose. The test expects every part to be hidden, so the summary ends
        // with an empty "on:" list, while the clip started by the Type_A call, Chara@TyepA, keeps
        // playing.
        C_Chara.ChangeCharaStand((EnumCharaTupe)99);
        Assert.EndsWith("; on:", Host.PoseText(C_Chara));
        Assert.True(C_Chara.Am.IsPlaying("Chara@TyepA"));

        // A fresh Animation component has no clips, so Type_B's clip can't be found. The test
        // expects nothing to play and no exception.
        C_Chara.Am = C_Chara.gameObject.AddComponent<Animation>();
        C_Chara.ChangeCharaStand(EnumCharaTupe.Type_B);
        Assert.False(C_Chara.Am.isPlaying);
    }

    [Fact]
    public void GameMain_Start_RegistersSoundsOnce_SetsAds_AndShowsAnOpeningPose()
    {
        // The first GameMain is expected to set GamePlayFlg. A second one, made after the flag is
        // cleared, leaves it false.
        TopSceneController.TopSceneFlg = true;
        Host.BuildBoot("data");
        CharaManager C_Chara = Host.BuildChara();
        Host.Make<GameMain>("GameMain");
        Assert.True(GameManager.GamePlayFlg);
        GameManager.GamePlayFlg = false;
        Host.Make<GameMain>("GameMain");
        Assert.False(GameManager.GamePlayFlg);

        // Sounds, ads and the opening pose are checked only after Engine.Step, so the test expects
        // them to be set up during the frame and not when the object is created.
        Engine.Step(0.1f);
        // The keys are compared in order. Exactly these three sounds are registered, and the BGM
        // is set to loop.
        Assert.Equal(new[] { "BGM_GameMain", "SE_Button", "SE_GameStart" }, GC.C_AudioManager.SoundList.Keys);
        Assert.True(GC.C_AudioManager.SoundList["BGM_GameMain"].blLoopFlg);
        Assert.True(AdsManager.instance.IconView[AdsIcon.IconMain]);
        Assert.True(AdsManager.instance.BannerView[AdsView.bannertop] && AdsManager.instance.BannerView[AdsView.bannerunder]);
        // The opening pose may be any of Nolmal_1, Nolmal_2 or Nolmal_3, so the regex accepts all
        // three.
        Assert.Matches("^clip Nolmal_[123];", Host.PoseText(C_Chara));

        // The list is cleared and another GameMain is started, and the list stays empty. This
        // shows that sound registration happens once per run.
        GC.C_AudioManager.SoundList.Clear();
        Host.Make<GameMain>("GameMain");
        Engine.Step(0.1f);
        Assert.Empty(GC.C_AudioManager.SoundList);
    }

    [Fact]
    public void GetCharaTag_or_AnimationChange_MapsIndexesToNolmalPoses_SevenKeepsThePose()
    {
        CharaManager C_Chara = Host.BuildChara();
        PoseGame C_Game = Host.Make<PoseGame>("GameMain");
        for (int intIndex = 1; intIndex <= 6; intIndex++)
        {
            C_Game.Pose(intIndex);
            Assert.True(C_Chara.Am.IsPlaying("Chara@Nolmal_" + intIndex));
        }
        // Index 7 is expected to keep Nolmal_6 playing, which was set by the last pass of the
        // loop.
        C_Game.Pose(7);
        Assert.True(C_Chara.Am.IsPlaying("Chara@Nolmal_6"));

        C_Game.Pose(EnumCharaTupe.Type_E);
        Assert.True(C_Chara.Am.IsPlaying("Chara@TyepE"));
    }
}
