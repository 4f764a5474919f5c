/*
 * Plays music, sound effects and voice lines on three AudioSources found by the object names
 * Music, SE and Vocals, loading clips from Resources subfolders with the same names. A voice line
 * lowers the music volume and clears CanPlay until the clip ends; callers check CanPlay before
 * playing words.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class _04_MusicControl : MonoBehaviour {
    public bool CanPlay;

    public AudioSource[] voiceCoin = new AudioSource[3];
    AudioClip[] Music = new AudioClip[3];

    // Use this for initialization
    void Awake() {
        voiceCoin[0] = GameObject.Find("Music").GetComponent<AudioSource>();
        voiceCoin[1] = GameObject.Find("SE").GetComponent<AudioSource>();
        voiceCoin[2] = GameObject.Find("Vocals").GetComponent<AudioSource>();

        CanPlay = true;
    }

    // 播放 背景音樂
    public void MusicPlay(string xx) {
        Music[0] = (AudioClip)Resources.Load("Music/" + xx);
        voiceCoin[0].clip = Music[0];
        voiceCoin[0].Play();
    }

    // 播放 按鈕音樂
    public void SEPlay(string yy) {
        Music[1] = (AudioClip)Resources.Load("SE/" + yy);
        voiceCoin[1].PlayOneShot(Music[1]);
    }

    // 播放 語音音樂
    public void VocalsPlay(string zz) {
        if (CanPlay) {
            // 播放語音時 降低背景音樂音量
            voiceCoin[0].volume = 0.2f * PlayerPrefs.GetInt("Music");

            Music[2] = (AudioClip)Resources.Load("Vocals/" + zz);

            // 冷卻開始
            StartCoroutine(NotRepeating(Music[2].length));

            // The lockout lasts the clip length plus 0.1 s, so a 2 s clip blocks new voice lines
            // for 2.1 s. The Music preference scales both the lowered and the restored volume.
            voiceCoin[2].PlayOneShot(Music[2]);
        }
    }

    // 冷卻
    IEnumerator NotRepeating(float VocalsTime) {
        CanPlay = false;
        yield return new WaitForSeconds(VocalsTime + 0.1f);
        CanPlay = true;

        // 解除冷卻，恢復背景音樂音量
        voiceCoin[0].volume = 0.5f * PlayerPrefs.GetInt("Music");
    }

}
