/*
 * Turns a vertical ScrollRect into a one-letter dial. Ending a drag snaps the content to the
 * nearest of six y positions and records it in index, where 0 to 4 select an EnglishText and 5
 * means no letter. While ink mode is on, ending a drag instead jumps straight to the answer and
 * locks the slide. Lock_Word and UnLock_Word switch dragging on or off and swap the frame sprite
 * between Open_Lock[1] and Open_Lock[0].
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _11_PasswordSlide : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    //點選鏈結母物件
    public _10_TopicFrame TopicFrame;

    //卷軸物件的遊戲物件
    public GameObject scrollRect;

    //卷軸內容物件中字母按鈕的Text 陣列
    public Text[] EnglishText = new Text[5];

    //設定各卷軸內容物件位置的陣列
    int[] EnglishArray = new int[] { -250, -150, -50, 50, 150, 250 };

    /// <summary>
    /// Selects both EnglishText[index] and EnglishArray[index]; position 5 has no text.
    /// </summary>
    public int index;
    public bool isLock;

    public string Answer;

    void Awake()
    {
        scrollRect = gameObject.GetComponent<ScrollRect>().content.gameObject;
        index = 5;
        isLock = false;
    }

    // 拖曳事件
    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    // 放開拖曳事件
    public void OnEndDrag(PointerEventData eventData)
    {
        if (TopicFrame.GameControl.isInk)
        {
            for (int i = 0; i < EnglishText.Length; i++)
            {
                // Matching by text finds the answer wherever Open_Words placed it.
                if (EnglishText[i].text == Answer)
                {
                    index = i;
                    gameObject.GetComponent<ScrollRect>().enabled = false;
                    gameObject.GetComponent<Image>().sprite = TopicFrame.Open_Lock[1];
                    LeanTween.moveLocalY(scrollRect, EnglishArray[i], 0.1f);
                    isLock = true;
                    TopicFrame.InkOver(new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y));
                    print("墨染 - 成功變換答案！");
                }
            }
            TopicFrame.GameControl.noInk();
        }
        else
        {
            float buttonY = scrollRect.transform.localPosition.y;
            // The search starts from the old index and keeps only strictly closer positions, so a
            // tie keeps the position found first. A content y of 90 is 40 from 50 and 60 from 150,
            // so index becomes 3.
            float beforeHeight = Mathf.Abs(EnglishArray[index] - buttonY);
            for (int i = 0; i < EnglishArray.Length; i++)
            {
                float height = Mathf.Abs(EnglishArray[i] - buttonY);
                if (height < beforeHeight)
                {
                    index = i;
                    beforeHeight = height;
                }
            }
            LeanTween.moveLocalY(scrollRect, EnglishArray[index], 0.1f);
        }
        TopicFrame.GameControl.MusicControl.SEPlay("Page");
    }

    //鎖定正解單字
    public void Lock_Word()
    {
        // Only a slide set to a letter and not yet locked can lock, and only if that letter is the
        // answer.
        if (index != 5 && !isLock)
        {
            if (EnglishText[index].text == Answer)
            {
                gameObject.GetComponent<ScrollRect>().enabled = false;
                gameObject.GetComponent<Image>().sprite = TopicFrame.Open_Lock[1];
                isLock = true;
            }
        }
    }

    //換到新的OrStart題目時，要初始化設定
    public void UnLock_Word()
    {
        gameObject.GetComponent<ScrollRect>().enabled = true;
        gameObject.GetComponent<Image>().sprite = TopicFrame.Open_Lock[0];
        isLock = false;
    }
}
