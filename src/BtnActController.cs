/*
 * Holds two static button flags, shared by every user of the class.
 */
using UnityEngine;

//ボタンの有効フラグ
public class BtnActController : MonoBehaviour
{
    public static bool AppButtonFlg;
    public static bool GameButtonFlg;
}
