using UnityEngine;

/// <summary>
/// Pairs a lookup name with its clip. Both are set in the Inspector.
/// </summary>
[System.Serializable]
public class Music {
    public string s_MusicName;
    public AudioClip Audio_Clip;
}

/// <summary>
/// Same pairing, used for sound effects.
/// </summary>
[System.Serializable]
public class SoundEffect {
    public string s_SoundEffectName;
    public AudioClip Audio_Clip;
}
