/*
 * Runs a spelling quiz over a range of question numbers. Words_Open collects the unanswered
 * questions between Topic_Start and Topic_End into Notyet_Topic, and Quiz_Start shows the first
 * one; Problem reads eight consecutive Japanglish entries from QuizData and spreads the answer's
 * letters over up to three _10_TopicFrame rows. Verification joins what the rows show and compares
 * it with the stored answer, and a match records the question and adds one Magatama. Three helpers
 * (Koikoi, Daruma, Fude) each spend a PlayerPrefs counter; the Daruma and ink paths then use
 * All_Good to check whether every slot is locked and, if so, verify at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class _09_TopicControl : MonoBehaviour
{
    public _00_GameControl GameControl;
    QuizData Topic;
    public Text Topic_Katakana;

    public int Topic_Number;
    public GameObject V_FX;
    //特效
    public GameObject Daruma_FX;
    public GameObject Ink_FX;
    public GameObject Ink_Water;
    ParticleSystem PS;
    /// <summary>
    /// Set once the current question is answered correctly; the three helpers refuse to run while
    /// it is true.
    /// </summary>
    bool isOver;
    public Button CanVerification;
    public Button CanVerification2;
    //驗證可否按下按鈕
    bool AllLock;

    /// <summary>
    /// Verification does nothing while this is true, so each question pays out only once.
    /// </summary>
    bool Good;
    public GameObject Good_Answer;
    public Text Good_Text;

    public GameObject Wrong_Answer;
    //正解進度條
    public _10_TopicFrame[] TopicFrame = new _10_TopicFrame[3];
    List<string> Ans_Letters = new List<string>();

    public int Topic_Start;
    public int Topic_End;
    /// <summary>
    /// Question numbers still unanswered in the open range; index 0 is the one on screen, and
    /// NextQuiz removes it before showing the next.
    /// </summary>
    public List<int> Notyet_Topic = new List<int>();

    void Awake()
    {
        Topic = gameObject.GetComponent<QuizData>();
        PS = Ink_Water.GetComponent<ParticleSystem>();
        CanVerification.interactable = true;
        CanVerification2.interactable = true;
    }

    public void Words_Open(int x, int y)
    {
        isOver = false;
        AllLock = false;
        GameControl.isInk = false;
        Notyet_Topic.Clear();
        Topic_Start = x;
        Topic_End = y;
        Good_Text.text = string.Empty;

        // Topic_End is exclusive, so Words_Open(1, 81) checks questions 1 to 80.
        for(int i = Topic_Start; i < Topic_End; i++)
        {
            // The key 第 + number + 題 holds 1 once a question is answered; unset keys read 0, so
            // fresh questions are included.
            if(PlayerPrefs.GetInt("第" + i + "題") == 0)
            {
                Notyet_Topic.Add(i);
            }
        }

        Quiz_Start();
        // The verify buttons stay disabled for 2 s at the start of a set, 1 s after each NextQuiz
        // and 3 s after each Verification attempt.
        StartCoroutine(Verification_Wait(2));
    }

    public void NextQuiz()
    {
        isOver = false;
        Good = false;
        Good_Answer.gameObject.SetActive(false);

        // The last remaining question is never removed; with one left, NextQuiz hands control to
        // Battel_or_Home(false) instead.
        if (Notyet_Topic.Count > 1)
        {
            Notyet_Topic.RemoveAt(0);
            Quiz_Start();
            StartCoroutine(Verification_Wait(1));
        }
        else
        {
            GameControl.Battel_or_Home(false);
        }
    }

    public void Quiz_Start()
    {
        Good = false;
        Good_Answer.gameObject.SetActive(false);
        Topic_Number = Notyet_Topic[0];
        // Question numbers start at 1, while Problem takes a zero-based index.
        Problem(Topic_Number - 1);
        if (PlayerPrefs.GetInt("Vocals") == 1)
            Words_Voice();
    }

    public void Words_Voice()
    {
        if (GameControl.MusicControl.CanPlay)
        {
            V_FX.SetActive(false);
            GameControl.MusicControl.VocalsPlay("" + Topic_Number);
            V_FX.SetActive(true);
        }
    }

    public void Problem(int Number)
    {
        for(int i = 0; i < TopicFrame.Length; i++)
        {
            TopicFrame[i].Close_Words();
        }
        Ans_Letters.Clear();

        // Each question uses eight entries: x and x+2 fill the success text, x+1 is the prompt,
        // x+3 is the answer, x+4 to x+6 are letter counts for the three rows, and x+7 is the
        // 1-based row that shows its line break. For question 3, x = 16, so the answer is entry
        // 19.
        int x = Number * 8;
        char[] Ans_Chars = Topic.Japanglish[x + 3].ToCharArray();
        Topic_Katakana.text = "<size=10>NO." + (Number + 1) + "</size>\n" + Topic.Japanglish[(x + 1)];

        for (int i = 0; i < Ans_Chars.Length; i++)
        {
            Ans_Letters.Add("" + Ans_Chars[i]);
        }
        Good_Text.text = Topic.Japanglish[x] + "\n" + Topic.Japanglish[x + 2];

        // Letters are dealt from the front of Ans_Letters, so counts 4, 3, 0 for the answer
        // ABCDEFG give ABCD to row 0 and EFG to row 1, and row 2 is hidden.
        for (int j = 0; j < 3; j++)
        {
            int Length = int.Parse(Topic.Japanglish[x + 4 + j]);
            bool New_Line = (j + 1) == int.Parse(Topic.Japanglish[x + 7]);
            
            if (Length != 0)
            {
                List<string> Ans = new List<string>();
                for (int c = 0; c < Length; c++)
                {
                    Ans.Add(Ans_Letters[0]);
                    Ans_Letters.RemoveAt(0);
                }
                TopicFrame[j].Open_Words(Length, Ans, New_Line);
            }
            else
            {
                TopicFrame[j].Close_Words();
            }
            TopicFrame[j].gameObject.SetActive(!(Length == 0));
        }
    }

    public void Verification()
    {
        if (!Good)
        {
            StartCoroutine(Verification_Wait(3));
            // This is the same entry that Problem reads at x + 3.
            string Right_Ans = Topic.Japanglish[((Topic_Number - 1) * 8) + 3];
            string Player_Ans = string.Empty;
            for (int i = 0; i < TopicFrame.Length; i++)
            {
                TopicFrame[i].TemporaryWords();
                // Each row adds one character per visible slide and ? for an unset slide, so any
                // unset slide makes the comparison fail.
                Player_Ans += TopicFrame[i].Temporary_Words;
            }

            if (Right_Ans == Player_Ans)
            {
                isOver = true;
                Good = true;
                Good_Answer.gameObject.SetActive(true);
                PlayerPrefs.SetInt("第" + Topic_Number + "題", 1);
                PlayerPrefs.SetInt("Magatama", PlayerPrefs.GetInt("Magatama") + 1);
                GameControl.MusicControl.VocalsPlay("Yes01");
            }
            else
            {
                print("錯誤答案!! 答案是 " + Right_Ans + " 單字，但你回答 " + Player_Ans + " 單字");
                Wrong_Answer.gameObject.SetActive(true);
            }
        }
    }

    IEnumerator Verification_Wait(int x)
    {
        CanVerification.interactable = false;
        CanVerification2.interactable = false;
        yield return new WaitForSeconds(x);
        CanVerification.interactable = true;
        CanVerification2.interactable = true;
    }

    //UseKoikoi 使用鯉魚 --------------------
    public void UseKoikoi()
    {
        // Each helper checks its own PlayerPrefs counter and the isOver flag before spending one.
        if (PlayerPrefs.GetInt("Koikoi") > 0 && !isOver)
        {
            PlayerPrefs.SetInt("Koikoi", PlayerPrefs.GetInt("Koikoi") - 1);
            GameControl.Coin_Re();
            GameControl.Open_Talk_C("InformationTalk", Topic_Number);
            GameControl.MusicControl.VocalsPlay("Tips");
        }
    }
    //UseDaruma 使用千年不倒翁 --------------------
    public void UseDaruma()
    {
        if (PlayerPrefs.GetInt("Daruma") > 0 && !isOver)
        {
            PlayerPrefs.SetInt("Daruma", PlayerPrefs.GetInt("Daruma") - 1);
            GameControl.Coin_Re();
            StartCoroutine(Daruma_Wait());
            GameControl.MusicControl.SEPlay("Daruma");
        }
    }

    /// <summary>
    /// After 2 s of effect, rows lock the slides already showing the correct letter; after another
    /// 1.5 s the effect is hidden and, if every slide is now locked, Verification runs
    /// automatically.
    /// </summary>
    IEnumerator Daruma_Wait()
    {
        Daruma_FX.SetActive(true);
        yield return new WaitForSeconds(2);
        for (int i = 0; i < TopicFrame.Length; i++)
        {
            if (TopicFrame[i].enabled)
            {
                TopicFrame[i].UseDaruma();
            }
        }
        yield return new WaitForSeconds(1.5f);
        Daruma_FX.SetActive(false);
        All_Good();
        if (AllLock)
        {
            Verification();
        }
    }

    //UseInk 使用墨水方法 --------------------
    public void UseInk()
    {
        if (PlayerPrefs.GetInt("Fude") > 0 && !isOver)
        {
            GameControl.MusicControl.SEPlay("Pen");
            StartCoroutine(Ink_Wait());
            PlayerPrefs.SetInt("Fude", PlayerPrefs.GetInt("Fude") - 1);
            GameControl.Coin_Re();
            Ink_FX.SetActive(true);
            // isInk is read by each _11_PasswordSlide when a drag ends, to jump that slide
            // straight to its answer.
            GameControl.isInk = true;
        }
    }

    /// <summary>
    /// Ink_Water is hidden for 0.7 s and then shown again with its particle system set to loop;
    /// NoInk clears the loop flag.
    /// </summary>
    IEnumerator Ink_Wait()
    {
        var main = PS.main;
        Ink_Water.gameObject.SetActive(false);
        main.loop = true;
        yield return new WaitForSeconds(0.7f);
        Ink_Water.gameObject.SetActive(true);
    }

    public void NoInk()
    {
        var main = PS.main;
        Ink_FX.SetActive(false);
        main.loop = false;
        All_Good();
        if (AllLock)
        {
            Verification();
        }
    }

    /// <summary>
    /// Use_End runs first so each enabled row refreshes its own AllLock before the second pass
    /// reads it; one row with an unlocked slide makes the result false.
    /// </summary>
    void All_Good()
    {
        AllLock = true;

        for (int i = 0; i < TopicFrame.Length; i++)
        {
            if (TopicFrame[i].enabled)
            {
                TopicFrame[i].Use_End();
            }
        }

        for (int i = 0; i < TopicFrame.Length; i++)
        {
            if (!TopicFrame[i].AllLock)
            {
                AllLock = false;
                break;
            }
        }
    }

    public void Game_Talk()
    {
        GameControl.MusicControl.SEPlay("Touch");
        GameControl.Talk_Canvas.Open_Talk_Line(21);
    }
}
