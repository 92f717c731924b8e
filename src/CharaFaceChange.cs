/*
 * Sets the eye and mouth sprites by name, e.g. SwitchFace(2, 3) gives Chara_Eye_2 and
 * Chara_Mouth_3.
 */
using UnityEngine;

/// <summary>
/// 顔（目と口）の画像切り替え
/// </summary>
public class CharaFaceChange : MonoBehaviour {

	public UISprite uisFace_Eye;
	public UISprite uisFace_Mouth;

	public void SwitchFace(int EyeNo, int MouthNo)
	{
		uisFace_Eye.spriteName = "Chara_Eye_" + EyeNo.ToString("0");
		uisFace_Mouth.spriteName = "Chara_Mouth_" + MouthNo.ToString("0");
	}
}
