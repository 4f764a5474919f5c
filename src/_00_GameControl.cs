/*
 * Runs the home screen: seeds and reads PlayerPrefs, shows the currency counters, moves the door
 * and the page buttons, sells items for "Koban" and builds up "KobanSave" over time. Awake writes
 * defaults on a first run, then sets the volumes and texts. Start ticks Gold_second every second,
 * which stamps the current time and counts down "Second". When the app regains focus, ReTime
 * credits the time spent away since the last stamp. Page_Open and the coroutines share CanDoor and
 * Page to block transitions that would overlap.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class _00_GameControl : MonoBehaviour {
    /////////////////////
    public _04_MusicControl MusicControl;
    public RewardGiver GetAnim;
    public _19_Furniture_Change Furniture_Change;
    public LevelSelect LevelPage;
    public Talk_Canvas Talk_Canvas;
    /////////////////////
    public m_PageCavas PageCavas;
    public Animator DoorAnim;
    public GameObject[] MainBtn;
    public GameObject[] BattelBtn;
    public bool CanDoor;
    int Page;
    /// <summary>
    /// Static count of questions whose key holds 1, rebuilt in every Awake; it is reset to 0 first
    /// because static values outlive a scene reload.
    /// </summary>
    public static int Overfulfil;
    public AdmobI AdmobShow;
    public GameObject Money_Jump;
    /////////////////////
    public Text[] Coin_Text = new Text[5];
    public Text[] Skill_Text = new Text[3];
    public Text Koban_Save_Text;
    public Image Koban_Save_Img;
    public bool isInk;

    private void Awake() {
        Overfulfil = 0;
        // 99 matches no page index, so the first Page_Open call always passes the Page != x test.
        Page = 99;
        CanDoor = true;
        isInk = false;
        // A missing "FirstPlay" key reads as 0, so this branch runs on a fresh install and ends by
        // setting the key to 1.
        if (PlayerPrefs.GetInt("FirstPlay") == 0) {
            // Question keys 1 through 275 start at 0; the else branch counts those set to 1.
            for (int i = 1; i < 276; i++)
                PlayerPrefs.SetInt("第" + i + "題", 0);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("SE", 1);
            PlayerPrefs.SetInt("Vocals", 1);
            PlayerPrefs.SetInt("AdmobVideoWaatch", 1);
            PlayerPrefs.SetInt("Koban", 300);
            PlayerPrefs.SetInt("Magatama", 0);
            PlayerPrefs.SetInt("Koikoi", 10);
            PlayerPrefs.SetInt("Daruma", 10);
            PlayerPrefs.SetInt("Fude", 30);
            // Resets only Commodity2 to Commodity13; Commodity0 and Commodity1 are left for the
            // purchase code to set to 99.
            for (int j = 2; j < 14; j++)
                PlayerPrefs.SetInt("Commodity" + j, 0);
            for (int k = 0; k < 4; k++)
                PlayerPrefs.SetInt("C_Set_" + (k + 1), 0);
            PlayerPrefs.SetInt("FB_Get", 0);
            PlayerPrefs.SetInt("IG_Get", 0);
            PlayerPrefs.SetInt("FirstTalk", 0);
            PlayerPrefs.SetInt("FirstPlay", 1);
        } else {
            for (int i = 1; i < 276; i++)
                if (PlayerPrefs.GetInt("第" + i + "題") == 1)
                    Overfulfil++;
        }
        OnOff_Re();
        Coin_Re();
    }
    void Start() {
        InvokeRepeating("Gold_second", 1f, 1f);
    }
    public void OnOff_Re() {
        // The flags are 0 or 1, so music plays either silent or at 0.5, and effects either silent
        // or at 0.7.
        MusicControl.voiceCoin[0].volume = PlayerPrefs.GetInt("Music") * .5f;
        MusicControl.voiceCoin[1].volume = PlayerPrefs.GetInt("SE") * .7f;
    }
    public void Page_Open(int x) {
        // Ignored while a door coroutine is running or when the requested page is already open.
        if (CanDoor && Page != x) {
            // With the door closed it opens straight onto page x. With it open, the old button
            // drops to -300, the new one rises to -280, and Door_Open closes and reopens the door
            // around the switch.
            if (!DoorAnim.GetBool("Open")) {
                if (x == 1) Open_Talk_C("BuyTalk", 0);
                if (x == 2) Open_Talk_C("WordTalk", 0);
                Door_Open_Close(true);
                PageCavas.Page_Open_Close(x);
                LeanTween.moveLocalY(MainBtn[x], -280f, .1f);
            } else {
                LeanTween.moveLocalY(MainBtn[Page], -300f, .1f);
                LeanTween.moveLocalY(MainBtn[x], -280f, .1f);
                StartCoroutine(Door_Open(x));
            }
            Page = x;
        }
    }
    IEnumerator Door_Open(int y) {
        // Blocks Page_Open for the 0.3 s close plus the 0.2 s after reopening.
        CanDoor = false;
        Door_Open_Close(false);
        yield return new WaitForSeconds(0.3f);
        Door_Open_Close(true);
        PageCavas.Page_Open_Close(y);
        if (y == 2) {
            // On this path only, page 2 refreshes its words before its talk opens.
            PageCavas.Re_Words();
            Open_Talk_C("WordTalk", 0);
        }
        if (y == 1) Open_Talk_C("BuyTalk", 0);
        yield return new WaitForSeconds(0.2f);
        CanDoor = true;
    }
    public void Battel_or_Home(bool Battel) {
        if (Battel) {
            // Buttons are disabled at once so they cannot be pressed during the staggered slide.
            for (int i = 0; i < MainBtn.Length; i++)
                MainBtn[i].GetComponent<Button>().interactable = false;
            StartCoroutine(isBattel());
        } else {
            for (int i = 0; i < BattelBtn.Length; i++)
                BattelBtn[i].GetComponent<Button>().interactable = false;
            LevelPage.Start();
            Coin_Re();
            StartCoroutine(noBattel());
        }
    }
    IEnumerator isBattel() {
        Door_Open_Close(false);
        MusicControl.SEPlay("BtnChg");
        // Each main button slides off to -800 0.05 s after the previous one; then the battle
        // buttons slide in to -300 and are enabled one by one.
        for (int i = 0; i < MainBtn.Length; i++) {
            yield return new WaitForSeconds(.05f);
            LeanTween.moveLocalY(MainBtn[i], -800f, .2f);
        }
        yield return new WaitForSeconds(.3f);
        MusicControl.SEPlay("BtnChg");
        for (int i = 0; i < BattelBtn.Length; i++) {
            yield return new WaitForSeconds(.05f);
            LeanTween.moveLocalY(BattelBtn[i], -300f, .2f);
            BattelBtn[i].GetComponent<Button>().interactable = true;
        }
        DoorAnim.SetBool("Open", true);
    }
    IEnumerator noBattel() {
        Door_Open_Close(false);
        noInk();
        MusicControl.SEPlay("BtnChg");
        // Counts down so the battle buttons leave in reverse order, which is why the index is i -
        // 1.
        for (int i = BattelBtn.Length; i > 0; i--) {
            yield return new WaitForSeconds(.05f);
            LeanTween.moveLocalY(BattelBtn[i - 1], -800f, .2f);
        }
        LevelPage.TopicControl.CanVerification.interactable = true;
        LevelPage.TopicControl.CanVerification2.interactable = true;
        yield return new WaitForSeconds(0.3f);
        LevelPage.TopicQuiz.gameObject.SetActive(false);
        // Main button 0 takes the raised -280 spot and page 0 opens, so Page is set to 0 to match.
        LeanTween.moveLocalY(MainBtn[0], -280f, .2f);
        MainBtn[0].GetComponent<Button>().interactable = true;
        PageCavas.Page_Open_Close(0);
        Page = 0;
        MusicControl.SEPlay("BtnChg");
        for (int i = 1; i < MainBtn.Length; i++) {
            yield return new WaitForSeconds(.05f);
            LeanTween.moveLocalY(MainBtn[i], -300f, .2f);
            MainBtn[i].GetComponent<Button>().interactable = true;
        }
        Door_Open_Close(true);
    }

    public void Door_Open_Close(bool isopen) {
        DoorAnim.SetBool("Open", isopen);
        MusicControl.SEPlay("Door");
    }
    public void noInk() {
        isInk = false;
        LevelPage.TopicControl.NoInk();
    }
    public void Coin_Re() {
        Coin_Text[0].text = "" + PlayerPrefs.GetInt("Koban");
        Coin_Text[1].text = "" + PlayerPrefs.GetInt("Magatama");
        Coin_Text[2].text = "" + PlayerPrefs.GetInt("Koikoi");
        Coin_Text[3].text = "" + PlayerPrefs.GetInt("Daruma");
        Coin_Text[4].text = "" + PlayerPrefs.GetInt("Fude");
        Skill_Text[0].text = "花札 <color=#6DC9FFFF><size=15>" + PlayerPrefs.GetInt("Koikoi") + "</size></color>";
        Skill_Text[1].text = "達摩 <color=#6DC9FFFF><size=15>" + PlayerPrefs.GetInt("Daruma") + "</size></color>";
        Skill_Text[2].text = "墨染 <color=#6DC9FFFF><size=15>" + PlayerPrefs.GetInt("Fude") + "</size></color>";
    }
    /// <summary>
    /// x is the price: 30 buys one "Koikoi", 45 one "Daruma" and 20 one "Fude"; any other value
    /// only refreshes the counters. With 40 "Koban", Buy_Use(45) fails and opens "NoMoneyTalk" with
    /// index 3.
    /// </summary>
    public void Buy_Use(int x) {
        switch (x) {
            case 30:
                if (PlayerPrefs.GetInt("Koban") >= x) {
                    PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") - x);
                    PlayerPrefs.SetInt("Koikoi", PlayerPrefs.GetInt("Koikoi") + 1);
                    MusicControl.SEPlay("GetMoney");
                    Money_J();
                } else {
                    Open_Talk_C("NoMoneyTalk", 2);
                }
                break;
            case 45:
                if (PlayerPrefs.GetInt("Koban") >= x) {
                    PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") - x);
                    PlayerPrefs.SetInt("Daruma", PlayerPrefs.GetInt("Daruma") + 1);
                    MusicControl.SEPlay("GetMoney");
                    Money_J();
                } else {
                    Open_Talk_C("NoMoneyTalk", 3);
                }
                break;
            case 20:
                if (PlayerPrefs.GetInt("Koban") >= x) {
                    PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") - x);
                    PlayerPrefs.SetInt("Fude", PlayerPrefs.GetInt("Fude") + 1);
                    MusicControl.SEPlay("GetMoney");
                    Money_J();
                } else {
                    Open_Talk_C("NoMoneyTalk", 4);
                }
                break;
        }
        Coin_Re();
    }
    //---------------------------------------------計算時間差
    void OnApplicationPause(bool isPause) {
        if (isPause) {
        }
    }
    void OnApplicationFocus(bool isFocus) {
        if (isFocus) {
            // Credits the time spent away before the next Gold_second tick overwrites the stored
            // stamp.
            ReTime();
        }
    }
    void ReTime() {
        // No stamp means Gold_second has never run, so there is nothing to credit.
        if (!PlayerPrefs.HasKey("year"))
            return;
        DateTime NowTime = DateTime.Now;
        // Rebuilds the last stamp from the six keys Gold_second writes; "week" holds the month.
        DateTime time = new DateTime(PlayerPrefs.GetInt("year"), PlayerPrefs.GetInt("week"), PlayerPrefs.GetInt("day"), PlayerPrefs.GetInt("hour"), PlayerPrefs.GetInt("minute"), PlayerPrefs.GetInt("second"));
        // Drops the sub-second part of the current time so the span is whole seconds, like the
        // stamp.
        DateTime now = new DateTime(NowTime.Year, NowTime.Date.Month, NowTime.Date.Day, NowTime.Hour, NowTime.Minute, NowTime.Second);
        TimeSpan span = now.Subtract(time);
        print("時間差" + span);
        // Turns the whole span into seconds: 1 day 2 h 3 min 4 s gives 86400 + 7200 + 180 + 4 =
        // 93784.
        int day = span.Days * 86400;
        int hour = span.Hours * 3600;
        int minute = span.Minutes * 60;
        int second = span.Seconds;
        int Elapsed_Seconds = day + hour + minute + second;
        // 10800 s is 60 periods of 180 s, enough to reach the cap of 60, so the store is set full
        // and the countdown reset.
        if (Elapsed_Seconds >= 180 * 60) {
            PlayerPrefs.SetInt("KobanSave", 60);
            PlayerPrefs.SetInt("Second", 180);
        } else {
            // Whole 180 s periods earned: 400 s gives Get 2, so KobanSave grows by 2 and
            // Left_Seconds is 40.
            int Get = Elapsed_Seconds / 180;
            PlayerPrefs.SetInt("KobanSave", PlayerPrefs.GetInt("KobanSave") + Get);
            if (PlayerPrefs.GetInt("KobanSave") >= 60) {
                PlayerPrefs.SetInt("KobanSave", 60);
                PlayerPrefs.SetInt("Second", 180);
            } else {
                int Left_Seconds = Elapsed_Seconds - (180 * Get);
                // The remainder comes off the countdown: with "Second" at 30 and 40 left it
                // reaches -10, so one more unit is added and "Second" becomes 170.
                PlayerPrefs.SetInt("Second", PlayerPrefs.GetInt("Second") - Left_Seconds);
                if (PlayerPrefs.GetInt("Second") <= 0) {
                    PlayerPrefs.SetInt("KobanSave", PlayerPrefs.GetInt("KobanSave") + 1);
                    PlayerPrefs.SetInt("Second", 180 + PlayerPrefs.GetInt("Second"));
                }
            }
        }
        Koban_Calculation();
    }
    ///////////////////////後台執行的時間運算
    void Gold_second() {
        // Stamping the time on every tick lets ReTime measure the time away from the last second
        // the app ran.
        DateTime time = DateTime.Now;
        PlayerPrefs.SetInt("year", time.Year);
        PlayerPrefs.SetInt("week", time.Date.Month);
        PlayerPrefs.SetInt("day", time.Date.Day);
        PlayerPrefs.SetInt("hour", time.Hour);
        PlayerPrefs.SetInt("minute", time.Minute);
        PlayerPrefs.SetInt("second", time.Second);
        // At the cap of 60 the countdown stops.
        if (PlayerPrefs.GetInt("KobanSave") >= 60) {
            PlayerPrefs.SetInt("KobanSave", 60);
        } else {
            // When "Second" drops below 1 on a tick, one unit is added and the countdown restarts
            // at 180.
            PlayerPrefs.SetInt("Second", PlayerPrefs.GetInt("Second") - 1);
            if (PlayerPrefs.GetInt("Second") < 1) {
                if (PlayerPrefs.GetInt("KobanSave") >= 60)
                    PlayerPrefs.SetInt("Second", 180);
                else {
                    PlayerPrefs.SetInt("KobanSave", PlayerPrefs.GetInt("KobanSave") + 1);
                    PlayerPrefs.SetInt("Second", 180);
                }

            }
        }
        Koban_Calculation();
    }
    public void Koban_Calculation() {
        // Splits the countdown into minutes and seconds, so 125 shows as 2:05.
        int ShowTime = PlayerPrefs.GetInt("Second") / 60;
        int ShowTime2 = PlayerPrefs.GetInt("Second") - (ShowTime * 60);
        Koban_Save_Text.text = "累積 <color=#FFF92BFF>" + PlayerPrefs.GetInt("KobanSave") + "</color> 小判\n(" + ShowTime + ":" + ShowTime2.ToString("00") + ")";
        // "+8" is shown exactly when Get_Koban_Save would add the bonus: remove-ads owned or an ad
        // loaded.
        if (PlayerPrefs.GetInt("Commodity0") == 99) {
            Koban_Save_Text.text = "累積 <color=#FFF92BFF>" + PlayerPrefs.GetInt("KobanSave") + "<size=13>+8</size></color> 小判\n(" + ShowTime + ":" + ShowTime2.ToString("00") + ")";
        } else if (AdmobShow.MyAd != null && AdmobShow.MyAd.IsLoaded()) {
            Koban_Save_Text.text = "累積 <color=#FFF92BFF>" + PlayerPrefs.GetInt("KobanSave") + "<size=13>+8</size></color> 小判\n(" + ShowTime + ":" + ShowTime2.ToString("00") + ")";
        } else {
            Koban_Save_Text.text = "累積 <color=#FFF92BFF>" + PlayerPrefs.GetInt("KobanSave") + "</color> 小判\n(" + ShowTime + ":" + ShowTime2.ToString("00") + ")";
        }
        // Share of the cap of 60, so 30 saved gives 0.5.
        Koban_Save_Img.fillAmount = PlayerPrefs.GetInt("KobanSave") / 60f;//累積血條
    }
    public void Get_Koban_Save() {
        if (PlayerPrefs.GetInt("KobanSave") >= 1) {
            // Owning remove-ads or having an ad loaded pays KobanSave + 8; otherwise only
            // KobanSave is paid and a new ad load starts. With 20 saved this pays 28 or 20.
            if (PlayerPrefs.GetInt("Commodity0") == 99) {
                PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + PlayerPrefs.GetInt("KobanSave") + 8);
                GetAnim.Openthis(PlayerPrefs.GetInt("KobanSave") + 8);
            } else if (AdmobShow.MyAd != null && AdmobShow.MyAd.IsLoaded()) {
                AdmobShow.ShowAd();
                PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + PlayerPrefs.GetInt("KobanSave") + 8);
                GetAnim.Openthis(PlayerPrefs.GetInt("KobanSave") + 8);
            } else {
                AdmobShow.LoadAd();
                PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + PlayerPrefs.GetInt("KobanSave"));
                GetAnim.Openthis(PlayerPrefs.GetInt("KobanSave"));
            }
            Money_J();
            MusicControl.SEPlay("GetMoney");
            // Cleared after the payout; the texts are then redrawn so the bar and counters show
            // the new totals.
            PlayerPrefs.SetInt("KobanSave", 0);
            Coin_Re();
            Koban_Calculation();
        }
    }
    public void Open_Talk_C(string Canvas, int x) {
        MusicControl.SEPlay("Touch");
        Talk_Canvas.Open_Talk(Canvas, x);
    }
    public void Money_J() {
        // Spawns the effect at the pointer's world position with z set to 0.
        Vector2 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Instantiate(Money_Jump, new Vector3(worldPosition.x, worldPosition.y, 0f), transform.rotation);
    }
}
