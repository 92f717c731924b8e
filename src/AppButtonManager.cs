/*
 * Holds a button's integer argument, listed by the host per entry.
 */
using UnityEngine;

//ボタンの引数
public class AppButtonManager : MonoBehaviour
{
    public int intArgument;
}
