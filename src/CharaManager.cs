/*
 * Sets up a character's stand pose from one enum value by swapping clothing, hand and eye sprites,
 * switching accessory objects on, picking a face and a desk or phone prop, and then playing the
 * clip for that pose. ChangeCharaStand is the single entry point: it stops the current clip, calls
 * the inherited ResetObjectView, applies the chosen case's changes, and finally plays the clip
 * whose name the case stored in AnimationName. The sprite and object fields it touches (goAcse,
 * uisHuku and so on) are inherited from CharaDeclaration.
 */
using UnityEngine;


public class CharaManager : CharaDeclaration {

	#region Prefab

	[SerializeField]
	EnumCharaTupe DebugCType;

	[SerializeField]
	bool AnimeDebugFlg;
	#endregion


	/// <summary>
	/// アニメーションのバインドクラス
	/// </summary>
	public Animation Am;

	/// <summary>
	/// Receives two integer indices per pose through SwitchFace, for example (3, 6) for Type_A and
	/// Type_D.
	/// </summary>
	public CharaFaceChange C_CharaFaceChange;

	/// <summary>
	/// Holds the clip name chosen by the last ChangeCharaStand call and keeps it between calls,
	/// because it is a field rather than a local.
	/// </summary>
	string AnimationName = string.Empty;


	void OnValidate()
	{
	}

	void Start () {

	}

	/// <summary>
	/// アニメーションの停止処理
	/// </summary>
	public void StopAnimation()
	{
		// Animation.Stop with no argument stops every clip playing on this component, not just the
		// last one started.
		Am.Stop();
	}

	/// <summary>
	/// 画像などの変更処理
	/// </summary>
	/// <param name="CharaType"></param>
	public void ChangeCharaStand(EnumCharaTupe CharaType)
	{
		// The clip is stopped and the view reset before any sprite is set, so the old pose's
		// animation does not keep running while the new pose is applied.
		StopAnimation();
		ResetObjectView();

		// Every case only switches objects on, never off, so anything that should be hidden relies
		// on the preceding ResetObjectView call.
		switch (CharaType)
		{
			case EnumCharaTupe.Type_A:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goEye_Ef.SetActive(true);
				uisEye_Ef.spriteName = "Chara_Me_A";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_A";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_A";
				uisEye_Ef.spriteName = "Chara_Me_A";


				C_CharaFaceChange.SwitchFace(3, 6);
				// Type_A is the only case that shows the phone prop instead of calling
				// ObjectItem_DeskView.
				ObjectItem_PhineView(1);
				AnimationName = "Chara@TyepA";

				break;
			case EnumCharaTupe.Type_B:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goEye_Ef.SetActive(true);
				uisEye_Ef.spriteName = "Chara_Me_B";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Phone";
				uisEye_Ef.spriteName = "Chara_Me_B";

				ObjectItem_DeskView(1, 0);
				C_CharaFaceChange.SwitchFace(0, 0);
				AnimationName = "Chara@TyepB";

				break;
			case EnumCharaTupe.Type_C:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Phone";

				ObjectItem_DeskView(1, 1);
				C_CharaFaceChange.SwitchFace(3, 0);
				AnimationName = "Chara@TyepC";

				break;
			case EnumCharaTupe.Type_D:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Desk";

				ObjectItem_DeskView(1, 0);
				C_CharaFaceChange.SwitchFace(3, 6);
				AnimationName = "Chara@TyepD";

				break;
			case EnumCharaTupe.Type_E:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Desk";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Desk";

				ObjectItem_DeskView(1, 3);
				C_CharaFaceChange.SwitchFace(2, 7);
				AnimationName = "Chara@TyepE";

				break;
			case EnumCharaTupe.Type_F:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Desk";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Desk";

				ObjectItem_DeskView(1, 0);
				C_CharaFaceChange.SwitchFace(1, 6);
				AnimationName = "Chara@TyepF";

				break;

			//----------------------------------
			//---ここからNolmal
			//----------------------------------
			case EnumCharaTupe.Nolmal_1:
				// Unlike the Type_ cases, this pajama pose enables only the second right-hand
				// object and no goAcse accessory.
				goHand_R_TypeB_2.SetActive(true);
				uisHuku.spriteName = "Chara_pajamas";
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Pajamas";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Dental";

				C_CharaFaceChange.SwitchFace(0, 4);
				ObjectItem_DeskView(2, 0);
				AnimationName = "Chara@Nolmal_1";

				break;
			case EnumCharaTupe.Nolmal_2:
				// Poses that hold a bag or train strap use the type A right hand and its sprite
				// instead of the two type B hand objects.
				goHand_R_TypeA.SetActive(true);
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeA.spriteName = "Chara_HandRight_Bag";

				C_CharaFaceChange.SwitchFace(3, 0);
				ObjectItem_DeskView(0, 0);
				AnimationName = "Chara@Nolmal_2";

				break;
			case EnumCharaTupe.Nolmal_3:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Phone";

				C_CharaFaceChange.SwitchFace(1, 1);
				ObjectItem_DeskView(1, 2);
				AnimationName = "Chara@Nolmal_3";

				break;
	        case EnumCharaTupe.Nolmal_4:
				goAcse.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";

				goHand_R_TypeB_1.SetActive(true);
				goHand_R_TypeB_2.SetActive(true);
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Lunch";

				C_CharaFaceChange.SwitchFace(3, 5);
				ObjectItem_DeskView(1, 1);
				AnimationName = "Chara@Nolmal_4";

				break;
			case EnumCharaTupe.Nolmal_5:
				goHand_R_TypeA.SetActive(true);
				goAcse.SetActive(true);
				// The train-belt pivot is switched on only in this pose.
				goPivot_TrainBelt.SetActive(true);
				uisHuku.spriteName = "Chara_Sailor";
				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Sailor";
				uisHand_R_TypeA.spriteName = "Chara_HandRight_Train";

				C_CharaFaceChange.SwitchFace(3, 0);
				ObjectItem_DeskView(0, 0);
				AnimationName = "Chara@Nolmal_5";

				break;
			case EnumCharaTupe.Nolmal_6:
				goHand_R_TypeB_2.SetActive(true);
				// The towel accessory appears only in this pajama pose, in place of goAcse.
				goAcse_Tawel.SetActive(true);
				uisHuku.spriteName = "Chara_pajamas";

				uisHand_L_TypeA.spriteName = "Chara_HandLeft_Pajamas";
				uisHand_R_TypeB_2.spriteName = "Chara_HandRight_Akubi";

				C_CharaFaceChange.SwitchFace(0, 2);
				ObjectItem_DeskView(0, 0);
				AnimationName = "Chara@Nolmal_6";

				break;
	        // An unlisted value changes nothing after the reset and leaves AnimationName as it
	        // was, so Play below receives the previous pose's clip name, or the empty string if no
	        // pose has been chosen yet.
	        default:
				break;
		}
		// Plays the clip by name; each case names it "Chara@" plus its pose, for example
		// "Chara@Nolmal_3" for Nolmal_3.
		Am.Play(AnimationName);
	}

}
