/*
 * Manages one row of letter slides in the quiz. Open_Words fills each used slide's texts with
 * decoys from _12_Feedback.FillDecoysFor plus the correct letter in a random spot, and Close_Words
 * hides and locks every slide. TemporaryWords reads the row back for
 * _09_TopicControl.Verification, while UseDaruma locks correct slides and Use_End sums up in
 * AllLock whether all of them are locked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class _10_TopicFrame : _12_Feedback
{
    public _11_PasswordSlide[] Slide;
    public _00_GameControl GameControl;
    public GameObject Ink_Over;
    public GameObject NewLine;
    public string Temporary_Words;
    public bool AllLock;
    public Sprite[] Open_Lock = new Sprite[2];

    void Awake()
    {
        // Each slide gets this back-reference, which it uses when a drag ends and when it locks or
        // unlocks.
        for (int i = 0; i < Slide.Length; i++)
        {
            Slide[i].TopicFrame = this;
        }
    }

    public void UseDaruma()
    {
        for (int i = 0; i < Slide.Length; i++)
        {
            Slide[i].Lock_Word();
        }
    }

    public void Use_End()
    {
        AllLock = true;
        for (int i = 0; i < Slide.Length; i++)
        {
            if (!Slide[i].isLock)
            {
                AllLock = false;
                break;
            }
        }
    }

    //參數中的 0 就是關閉這個項目
    public void Close_Words()
    {
        for (int i = 0; i < Slide.Length; i++)
        {
            // Hidden slides count as locked, so they never hold Use_End's result at false.
            Slide[i].isLock = true;
            Slide[i].gameObject.SetActive(false);
        }
        NewLine.gameObject.SetActive(false);
    }

    //參數中的 1或2 分別代表要開啟的項目數
    //Ans 是作答的正解單字
    //Newline 是文章是否換行
    public void Open_Words(int Words, List<string> Ans, bool Newline)
    {
        for (int i = 0; i < Words; i++)
        {
            // FillDecoysFor refills DecoyLetters with five letters, none equal to the answer; the
            // loop below removes one per text, so the list has to hold at least as many entries as
            // the slide has texts.
            FillDecoysFor(Ans[i]);
            // Index 5 and the y of 250 tweened below both refer to the sixth, textless position,
            // so a newly opened slide starts unset.
            Slide[i].index = 5;//_ 滑桿位置
            Slide[i].isLock = false;
            Slide[i].UnLock_Word();
            LeanTween.moveLocalY(Slide[i].scrollRect, 250, 0.3f);

            for (int c = 0; c < Slide[i].EnglishText.Length; c++)
            {
                int x = Random.Range(0, DecoyLetters.Count);
                Slide[i].EnglishText[c].text = DecoyLetters[x];
                DecoyLetters.RemoveAt(x);
            }
            // A random text is overwritten with the answer, and since the decoys never contain it,
            // the answer appears exactly once on the slide.
            int Fill = Random.Range(0, Slide[i].EnglishText.Length);
            Slide[i].EnglishText[Fill].text = Ans[i];
            Slide[i].Answer = Ans[i];
            Slide[i].gameObject.SetActive(true);
        }
        NewLine.gameObject.SetActive(Newline);
    }

    //將passwords的單字，全都給temporaryword
    public void TemporaryWords()
    {
        Temporary_Words = string.Empty;

        for (int i = 0; i < Slide.Length; i++)
        {
            int pass = Slide[i].index;
            if (Slide[i].isActiveAndEnabled)
            {
                if (pass != 5)
                {
                    Temporary_Words += Slide[i].EnglishText[pass].text;
                }
                else
                {
                    Temporary_Words += "?";
                }
            }
        }
    }

    //顯示特效的元件名稱(墨跡變色特效的物件,墨跡特效的座標)
    public void InkOver(Vector2 Pos)
    {
        // The ink mark is drawn 10 units above the given slide position, and isOver hides it again
        // after 0.7 s.
        Ink_Over.transform.localPosition = new Vector3(Pos.x, Pos.y + 10, 0);
        Ink_Over.SetActive(true);
        StartCoroutine(isOver());
    }

    IEnumerator isOver()
    {
        yield return new WaitForSeconds(0.7f);
        Ink_Over.SetActive(false);
    }
}
