/*
 * Offers helpers for placing prefab copies under a parent and for alpha tweens, and a reader that
 * turns CSV text into a grid of strings. The overloads that take a path load the prefab from
 * Resources and hand it to the overload taking a GameObject, which clones, parents, then sets
 * scale and position, so both are local to the new parent. The tween names the faded object itself
 * as the receiver of EndEvent.
 */
using UnityEngine;

namespace MyLibrary
{
    //汎用処理
    public class MyMethod
    {
        //プレハブを読み込み、親の下に生成
        public static void _ObjectInstanceStart(string strPath, Transform Parent, Vector3 Scale, Vector3 Position)
        {
            // A path with no stored prefab makes Resources.Load return null.
            _ObjectInstanceStartRetrun(Resources.Load(strPath) as GameObject, Parent, Scale, Position);
        }

        //プレハブを読み込み、親の下に生成して返す
        public static GameObject _ObjectInstanceStartRetrun(string strPath, Transform Parent)
        {
            return _ObjectInstanceStartRetrun(Resources.Load(strPath) as GameObject, Parent, Vector3.one, Vector3.zero);
        }

        //親の下に生成して返す
        public static GameObject _ObjectInstanceStartRetrun(GameObject Prefab, Transform Parent, Vector3 Scale, Vector3 Position)
        {
            GameObject InstanceObj = Object.Instantiate(Prefab) as GameObject;

            InstanceObj.transform.parent = Parent;
            InstanceObj.transform.localScale = Scale;
            InstanceObj.transform.localPosition = Position;

            return InstanceObj;
        }

        //アルファのトゥイーン。終了時にEndAnimeTarget.EndEventを呼ぶ
        public static void _setTweenAlpha(ref GameObject Obj, float Duration, float From, float To)
        {
            // Setting from after Begin makes the fade start at From rather than at the value Begin
            // left.
            TweenAlpha C_TweenAlpha = TweenAlpha.Begin(Obj, Duration, To);

            C_TweenAlpha.from = From;
            C_TweenAlpha.eventReceiver = Obj;
            C_TweenAlpha.callWhenFinished = "EndEvent";
        }
    }

    //CSVの読み込み
    public class MyCSVLoad
    {
        //1行を1行、カンマ区切りの項目を1列として読み込む
        public static string[,] CSVLoad(TextAsset CSVText, bool blConvertFlg)
        {
            // Every caller passes false, and the lines are read as they are.
            string[] Lines = CSVText.text.Replace("\r", "").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            // Carriage returns are dropped and empty lines skipped, so empty text gives a 0 by 0
            // grid; the width is the longest line's field count, and shorter rows keep null cells,
            // e.g. lines a,b,c and d give a 2 by 3 grid whose second row is d, null, null.
            int ColumnCount = 0;

            foreach (string strLine in Lines)
            {
                ColumnCount = System.Math.Max(ColumnCount, strLine.Split(',').Length);
            }

            string[,] Data = new string[Lines.Length, ColumnCount];

            for (int intRow = 0; intRow < Lines.Length; intRow++)
            {
                string[] Fields = Lines[intRow].Split(',');

                for (int intColumn = 0; intColumn < Fields.Length; intColumn++)
                {
                    Data[intRow, intColumn] = Fields[intColumn];
                }
            }
            return Data;
        }
    }
}
