/*
 * Runs a paged item-shop panel in which P_Obj slides horizontally 500 units per page with
 * LeanTween, the page buttons and a four-dot indicator follow the current Page, and a pop-up shows
 * a description chosen by item number. Can_Move is the shared lock that blocks page turns while a
 * turn is animating or the pop-up is open. Next_Page sets the lock through waitPage, and both
 * waitPage and Close_Instructions release it, with waitPage doing so only if the pop-up is closed
 * at the end of its wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PropsShop : MonoBehaviour
{
    public _04_MusicControl MusicControl;
    bool Can_Move;
    public int Page;
    /// <summary>
    /// Strip holding all pages; after a turn settles its local x is -500 times Page.
    /// </summary>
    public GameObject P_Obj;
    //●○
    public Text PageDots;
    //介紹的小視窗
    public GameObject W_Instructions;
    //介紹的文字
    public Text T_Instructions;
    //翻頁頁面按鈕
    public Button[] Page_Props = new Button[2];

    /// <summary>
    /// Indexed by item number minus one, so Open_Instructions(1) shows the first entry and
    /// Open_Instructions(24) the last; the size tags shrink the note lines.
    /// </summary>
    string[] P_Instructions = new string[]
    {
        //1
        "移除廣告：\n須使用現金購買。殘留傳說狐妖靈力的面具，戴上後，雙眼就看不到礙眼的廣告了。\n" +
        "<size=20>(可移除遊戲中主動彈出的廣告)</size>",
        //2
        "一箱小判：\n裝了1500個小判的箱子，小判能用來購買道具店的道具。\n" +
        "<size=20>(可獲得1500個小判)</size>",
        //3
        "擴充關卡：\n散發神祕紫氣，被80道題目所封印的盒子，只有少數人能完全解鎖，購買後可暢遊擴充的80道題目。",
        //4
        "花札：\n消耗品，舞子姐姐喜歡的紙牌遊戲，答題時，可藉由贈送花札來交換題目的提示！",
        //5
        "達摩：\n消耗品，用以許願的吉祥物，答題時，可將當前已經答對的字母鎖定！",
        //6
        "墨染：\n消耗品，清美姐姐常用的忍術道具，答題時使用可將一個指定字母，變成正解並鎖定！",
        //7
        "掛軸：\n寫有吉原花巷字樣的掛軸，因為是印刷品所以相當廉價，是初期非常容易入手的傢俱。",
        //8
        "行燈：\n用來放置在房間角落的造型燈具，照明功能稍弱，一般以氣氛營造為主。",
        //9
        "櫻花：\n將盛開的櫻花折枝後，插在房間各角落處，營造浪漫的氛圍。\n" +
        "<size=20>(需先擁有擴充關卡)</size>",
        //10
        "屏風：\n放在房間可隔出隔間的傢俱，可用來美化空間，或躲在背後怎樣怎樣的。",
        //11
        "木櫃：\n高級木材製成的木櫃，用來收納衣服、化妝品非常實用，但遊戲沒有這樣的功能設定。",
        //12
        "炎上：\n某位振袖新造使用過的和傘，傘內蓄含威力強大的熾焰，足以將整個吉原燃燒殆盡。",
        //13
        "夏葉：\n某位振袖新造使用過的和傘，不過她認為扇子比較適合她。",
        //14
        "幸魂：\n據說傘能成為靈魂的寄宿，而這柄傘內隱隱能感受到一股亦正亦邪的狐妖氣息。",
        //15
        "御彤：\n高貴的秋染紅色，轉動這柄和傘時，彷彿能看見秋楓如吹雪般舞動。",
        //16
        "茜染：\n粉嫩的桃色和服，是大多男性都喜愛的基本款，因此相當受到遊女們喜愛。",
        //17
        "鈴音：\n某位振袖新造穿過的和服，這件和服的質料似乎不怕火，且在高溫下其色彩越發艷麗。\n" +
        "<size=20>(需先擁有茜染)</size>",
        //18
        "高尾：\n傳說級的花魁所穿過的和服，若沒有女王般氣場的人，是無法駕馭這件寶物。\n" +
        "<size=20>(需先擁有鈴音)</size>",
        //19
        "Facebook：\n範例團隊的FB粉絲專頁，。\n" +
        "<size=20>(初次前往可獲得50小判)</size>。",
        //20
        "Instagram：\n範例團隊的IG粉絲專頁。\n" +
        "<size=20>(初次前往可獲得50小判)</size>。",
        //21
        "Youtube：\n範例團隊的YT頻道。\n" +
        "<size=20>(初次前往可獲得50小判)</size>。",
        //22
        "日語50音：\n針對初學日語50音的玩家，用來訓練平假名與片假名反應速度的最佳遊戲。",
        //23
        "日語漢字猜一猜：\n遊戲中收錄許多生活常見且容易與中文混淆的日語漢字，經由選擇題的方式在答題中學習正確意思。",
        //24
        "日語漢字大挑戰：\n漢字遊戲的新年再製版，增加更多題庫，並在隨機出題與對戰中，驗證學習成果，擊敗吉原御三家！",
    };

    /// <summary>
    /// One string per page 0 to 3, with the enlarged filled dot marking the current page; Btn_Re
    /// reads P_OOO[Page], so Page must stay within 0 to 3.
    /// </summary>
    string[] P_OOO = new string[]
    {
        "<size=23>●</size>○○○",
        "○<size=23>●</size>○○",
        "○○<size=23>●</size>○",
        "○○○<size=23>●</size>",
    };

    void Start()
    {
        Can_Move = true;
        Page = 0;
        // Tweens the strip back to x = 0 to match the Page 0 set above.
        LeanTween.moveLocalX(P_Obj, 0, 0.15f);
        Btn_Re();
    }

    public void Open_Instructions(int x)
    {
        Can_Move = false;
        T_Instructions.text = P_Instructions[x - 1];
        W_Instructions.gameObject.SetActive(true);
        MusicControl.SEPlay("Tsuzumi");
    }

    public void Close_Instructions()
    {
        W_Instructions.gameObject.SetActive(false);
        Can_Move = true;
    }

    public void Next_Page(int x)
    {
        if (Can_Move)
        {
            Page += x;
            Btn_Re();
            StartCoroutine(waitPage());
            // The target is relative to the strip's current x: x = 1 from page 0 at x 0 targets
            // -500, and x = -1 from there returns to 0.
            LeanTween.moveLocalX(P_Obj, P_Obj.transform.localPosition.x - 500 * x, 0.15f);
            MusicControl.SEPlay("03Page");
        }
    }

    //等待翻頁動畫結束
    IEnumerator waitPage()
    {
        Can_Move = false;
        // 0.16 s is just longer than the 0.15 s tween, so the next turn starts from a settled
        // position.
        yield return new WaitForSeconds(0.16f);
        // If Open_Instructions ran during the wait, the lock stays on until Close_Instructions
        // clears it.
        Can_Move = !W_Instructions.activeSelf;
    }

    //按鈕的互動性設定
    void Btn_Re()
    {
        // Back is off on page 0 and forward is off on page 3, which keeps Page within the P_OOO
        // range when pages are turned with x of 1 or -1.
        Page_Props[0].interactable = (Page > 0);
        Page_Props[1].interactable = (Page < 3);
        PageDots.text = P_OOO[Page];
    }
}
