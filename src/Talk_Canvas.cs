/*
 * Shows one dialogue panel at a time. Open_Talk works out the line of text, activates only the
 * panel whose name matches Canvas, hides every other panel and puts the text on the matching one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Talk_Canvas : MonoBehaviour {
    // 題庫（提示用）
    public QuizData Topic;
    // 對話框們：BuyTalk、WordTalk、NoMoneyTalk、InformationTalk、GameTalk
    public GameObject[] Talks;

    // 對話內容：對話框名稱 + 行數
    Dictionary<string, string> Lines = new Dictionary<string, string> {
        { "BuyTalk0", "歡迎光臨！\n想買點什麼呢？" },
        { "WordTalk0", "一起來複習學過的單字吧！" },
        { "NoMoneyTalk0", "小判不夠，還不能購買擴充關卡哦！" },
        { "NoMoneyTalk2", "小判不夠，買不起花札哦！" },
        { "NoMoneyTalk3", "小判不夠，買不起達摩哦！" },
        { "NoMoneyTalk4", "小判不夠，買不起墨染哦！" },
        { "NoMoneyTalk5", "勾玉不夠，或是還沒有擁有前一項商品哦！" },
        { "GameTalk21", "滑動每條字母捲軸選出字母，再按下驗證！\n卡關時可以使用花札(提示)、達摩(鎖定答對的字母)、墨染(變成正解)。" },
    };

    // 開啟對話框 並顯示第 x 行
    public void Open_Talk(string Canvas, int x) {
        // A Lines key is the panel name followed by the number, e.g. NoMoneyTalk3, and a key not
        // in Lines throws KeyNotFoundException. InformationTalk reads Topic.Japanglish at
        // (x-1)*8+2 instead, so x=1 gives index 2 and x=3 gives index 18.
        string Line = Canvas == "InformationTalk" ? "提示：" + Topic.Japanglish[(x - 1) * 8 + 2] : Lines[Canvas + x];
        for (int i = 0; i < Talks.Length; i++) {
            Talks[i].SetActive(Talks[i].name == Canvas);
            if (Talks[i].name == Canvas)
                Talks[i].GetComponent<Text>().text = Line;
        }
    }

    // 遊戲中的說明
    public void Open_Talk_Line(int x) {
        Open_Talk("GameTalk", x);
    }
}
