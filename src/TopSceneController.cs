/*
 * Holds one static top-screen flag, shared by every user of the class.
 */
using UnityEngine;

//トップ画面のフラグ
public class TopSceneController : MonoBehaviour
{
    public static bool TopSceneFlg;
}
