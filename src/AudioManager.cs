/*
 * Keeps a name-keyed registry of sounds, each with type, use flag, volume and loop flag.
 * Registering a name again is ignored, so the first settings stay; the ContainsKey check also
 * keeps Dictionary.Add from throwing, and only new entries are logged.
 */
using UnityEngine;
using System.Collections.Generic;

//サウンドの種類
public enum enumSoundType { BGM, SE }

//サウンドの登録
public class AudioManager : MonoBehaviour
{
    //登録済みのサウンド
    public Dictionary<string, ClassSoundData> SoundList = new Dictionary<string, ClassSoundData>();

    //サウンドの登録。同じ名前は一度だけ
    public void _SetData(string strName, enumSoundType SoundType, bool blUseFlg, int intVolume, bool blLoopFlg)
    {
        if (SoundList.ContainsKey(strName)) { return; }

        SoundList.Add(strName, new ClassSoundData { SoundType = SoundType, blUseFlg = blUseFlg, intVolume = intVolume, blLoopFlg = blLoopFlg });
        Debug.Log(GetType().FullName + ": " + strName);
    }

    public class ClassSoundData
    {
        public enumSoundType SoundType;
        public bool blUseFlg;
        public int intVolume;
        public bool blLoopFlg;
    }
}
