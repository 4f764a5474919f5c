/*
 * Settings panel whose toggles flip 0/1 flags in PlayerPrefs and redraw four lantern images from
 * them. Each handler flips its key, replays the button's "OnOff" animation, plays the touch sound
 * and calls Lantern_Re. The music and SE handlers also call GameControl.OnOff_Re, so the audio
 * volumes change at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {
    public _00_GameControl GameControl;

    public Sprite[] Lantern = new Sprite[2];
    public GameObject[] Lantern_btn = new GameObject[4];
    public Image[] Lantern_Img = new Image[4];

    void Start() {
        Lantern_Re();
    }

    void Lantern_Re() {
        // Each flag indexes the two-sprite array, so every key must hold 0 or 1; "Music" set to 1
        // picks Lantern[1].
        Lantern_Img[0].sprite = Lantern[PlayerPrefs.GetInt("Music")];
        Lantern_Img[1].sprite = Lantern[PlayerPrefs.GetInt("SE")];
        Lantern_Img[2].sprite = Lantern[PlayerPrefs.GetInt("Vocals")];
        Lantern_Img[3].sprite = Lantern[PlayerPrefs.GetInt("AdmobVideoWaatch")];
    }
    public void OnOff_Music() {
        if (PlayerPrefs.GetInt("Music") == 0)
            PlayerPrefs.SetInt("Music", 1);
        else
            PlayerPrefs.SetInt("Music", 0);
        // Playing from normalized time 0 restarts the clip even if it is already running.
        Lantern_btn[0].GetComponent<Animator>().Play("OnOff", 0, 0);
        GameControl.OnOff_Re();
        GameControl.MusicControl.SEPlay("Touch");
        Lantern_Re();
    }
    public void OnOff_SE() {
        if (PlayerPrefs.GetInt("SE") == 0)
            PlayerPrefs.SetInt("SE", 1);
        else
            PlayerPrefs.SetInt("SE", 0);
        Lantern_btn[1].GetComponent<Animator>().Play("OnOff", 0, 0);
        GameControl.OnOff_Re();
        GameControl.MusicControl.SEPlay("Touch");
        Lantern_Re();
    }
    public void OnOff_Vocals() {
        if (PlayerPrefs.GetInt("Vocals") == 0)
            PlayerPrefs.SetInt("Vocals", 1);
        else
            PlayerPrefs.SetInt("Vocals", 0);
        Lantern_btn[2].GetComponent<Animator>().Play("OnOff", 0, 0);
        GameControl.MusicControl.SEPlay("Touch");
        Lantern_Re();
    }
    public void OnOff_Props() {
        if (PlayerPrefs.GetInt("Props") == 0)
            PlayerPrefs.SetInt("Props", 1);
        else
            PlayerPrefs.SetInt("Props", 0);
        Lantern_btn[2].GetComponent<Animator>().Play("OnOff", 0, 0);
        GameControl.MusicControl.SEPlay("Touch");
        Lantern_Re();
    }
    public void OnOff_AD() {
        // The toggle works only once "Commodity0" is 99, the value the remove-ads purchase writes;
        // otherwise it just prints.
        if (PlayerPrefs.GetInt("Commodity0") == 99) {
            if (PlayerPrefs.GetInt("AdmobVideoWaatch") == 0)
                PlayerPrefs.SetInt("AdmobVideoWaatch", 1);
            else
                PlayerPrefs.SetInt("AdmobVideoWaatch", 0);
            Lantern_btn[3].GetComponent<Animator>().Play("OnOff", 0, 0);
            GameControl.MusicControl.SEPlay("Touch");
            Lantern_Re();
        } else
            print("沒購買移除廣告");
    }
}
