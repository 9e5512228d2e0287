using UnityEngine;

/// <summary>
/// Plays sound effects through the AudioSource on this object, at 音效音量 × 主音量.
/// </summary>
public class 播放音效 : MonoBehaviour
{
    private AudioSource 音源;

    void Awake()
    {
        音源 = GetComponent<AudioSource>();
    }

    public void 播放(AudioClip clip)
    {
        音源.PlayOneShot(clip, 游戏设置.音效音量 * 游戏设置.主音量);
    }
}
