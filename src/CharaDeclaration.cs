/*
 * Declares the character's parts, sprites and numbered props, and gives the derived character
 * class the steps for a pose: hide every part and prop, then show chosen props by number. A prop
 * number n shows element n - 1 of its array and 0 shows nothing. Hiding calls SetActive on every
 * part field and every array element, so all must be set; the sprite fields are left as they are.
 */
using UnityEngine;

//キャラクターの種類
public enum EnumCharaTupe
{
	Type_A, Type_B, Type_C, Type_D, Type_E, Type_F,
	Nolmal_1, Nolmal_2, Nolmal_3, Nolmal_4, Nolmal_5, Nolmal_6
}

/// <summary>
/// キャラクターの部位と小道具。CharaManagerの基底クラス
/// </summary>
public class CharaDeclaration : MonoBehaviour {

	#region Prefab
	//部位
	public GameObject goAcse;
	public GameObject goAcse_Tawel;
	public GameObject goEye_Ef;
	public GameObject goHand_R_TypeA;
	public GameObject goHand_R_TypeB_1;
	public GameObject goHand_R_TypeB_2;
	public GameObject goPivot_TrainBelt;

	//画像
	public UISprite uisHuku;
	public UISprite uisEye_Ef;
	public UISprite uisHand_L_TypeA;
	public UISprite uisHand_R_TypeA;
	public UISprite uisHand_R_TypeB_2;

	//小道具。番号1から順に並べる（0は表示なし）
	public GameObject[] goDesk;
	public GameObject[] goDeskItem;
	public GameObject[] goPhone;
	#endregion

	/// <summary>
	/// ポーズが表示する部位と小道具をすべて非表示にする
	/// </summary>
	protected void ResetObjectView()
	{
		GameObject[] goParts = { goAcse, goAcse_Tawel, goEye_Ef, goHand_R_TypeA, goHand_R_TypeB_1, goHand_R_TypeB_2, goPivot_TrainBelt };

		foreach (GameObject goPart in goParts) { goPart.SetActive(false); }
		foreach (GameObject goItem in goDesk) { goItem.SetActive(false); }
		foreach (GameObject goItem in goDeskItem) { goItem.SetActive(false); }
		foreach (GameObject goItem in goPhone) { goItem.SetActive(false); }
	}

	/// <summary>
	/// 机と机の上の小道具の表示
	/// </summary>
	protected void ObjectItem_DeskView(int DeskNo, int ItemNo)
	{
		ItemView(goDesk, DeskNo);
		ItemView(goDeskItem, ItemNo);
	}

	/// <summary>
	/// 電話の表示
	/// </summary>
	protected void ObjectItem_PhineView(int PhoneNo)
	{
		ItemView(goPhone, PhoneNo);
	}

	private void ItemView(GameObject[] goItems, int ItemNo)
	{
		// E.g. ObjectItem_DeskView(2, 0) shows goDesk[1] and no desk item; a number above the
		// array length throws IndexOutOfRangeException.
		if (0 != ItemNo) { goItems[ItemNo - 1].SetActive(true); }
	}
}
