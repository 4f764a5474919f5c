/*
 * Drives a four-page level picker. Start resets the page and the shared unlock counter, then
 * refreshes every level button, and each button adds its cleared count to that counter. Choosing
 * an unsealed level waits half a second, opens the quiz page with that button's question range,
 * and hides this picker. Each paging step slides Page_Obj by 800 units and briefly locks further
 * paging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
    // Quiz頁面
    public GameObject TopicQuiz;
    // 控制器
    public _09_TopicControl TopicControl;

    // 關卡們
    public _02_LevelBtn[] LevelBtn;

    // 本換頁
    public GameObject Page_Obj;

    // 是否 可以換頁
    private bool Can_Move;

    // 頁數
    public int Page;

    // 換頁按鈕
    public Button[] Page_Props = new Button[2];
    // 頁數指示點
    private string[] P_OOO = { "<size=23>●</size>○○○", "○<size=23>●</size>○○", "○○<size=23>●</size>○", "○○○<size=23>●</size>" };
    // 頁數狀態 別顯示板
    public Text PageDotsText;

    // Use this for initialization
    public void Start() {
        Can_Move = true;

        Page = 0;
        LeanTween.moveLocalX(Page_Obj, 0, 0.15f);

        Btn_Re();

        // 題庫封印解除數
        _00_GameControl.Overfulfil = 0;

        // Each button compares its threshold against the counter as built up by itself and the
        // buttons before it, so the order of the array affects which levels unseal.
        for (int i = 0; i < LevelBtn.Length; i++) {
            LevelBtn[i].ReLife();
        }
    }


    // 關卡按鈕
    public void Grade_Selection(int x) {
        if (!LevelBtn[x].Seal) {
            TopicControl.GameControl.Battel_or_Home(true);

            StartCoroutine(isBattel(x));
        }
    }

    // 啟動挑戰
    IEnumerator isBattel(int x) {
        yield return new WaitForSeconds(0.5f);

        TopicQuiz.gameObject.SetActive(true);

        TopicControl.Words_Open(LevelBtn[x].Range01, LevelBtn[x].Range02);

        gameObject.SetActive(false);
    }

    // 下一頁 換題
    public void Next_Topic() {
        TopicControl.NextQuiz();
    }

    // 換頁按鈕
    public void Next_Page(int x) {
        if (Can_Move) {
            Page += x;

            Btn_Re();

            StartCoroutine(waitPage());
            LeanTween.moveLocalX(Page_Obj, Page_Obj.transform.localPosition.x - 800 * x, 0.15f);
            TopicControl.GameControl.MusicControl.SEPlay("03Page");
        }
    }

    // 換頁冷卻
    IEnumerator waitPage() {
        Can_Move = false;
        // This lock is slightly longer than the 0.15 s slide, so a new step starts only after the
        // previous one has finished.
        yield return new WaitForSeconds(0.16f);
        Can_Move = true;
    }

    // 更新換頁
    private void Btn_Re() {
        Page_Props[0].interactable = Page > 0;
        Page_Props[1].interactable = Page < 3;

        PageDotsText.text = P_OOO[Page];
    }
}
