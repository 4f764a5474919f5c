/*
 * Shows a word list, five entries per page, with a typewriter caption below it. FreePage_C
 * switches between two modes: a free list of 10 pages read from ABCD, and a 55-page quiz list read
 * from Japanglish. In the quiz list, each entry stays hidden until PlayerPrefs marks its quiz as
 * cleared. Loading fills the page and sets the paging buttons. Touch_Btn plays the word's voice
 * clip and, when a different word is picked, hands its katakana and romaji to SetNextLine, which
 * Update reveals one character every 0.05 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordPractice : MonoBehaviour {
    // Topic
    public _09_TopicControl TopicControl;
    public QuizData Topic;

    public Text[] Words;

    // 頁數
    public Text Page_text;
    private bool FreePage;
    private int Page;

    private int Word_Open;

    public Animator WordsAnim;
    public Button[] PageBtn;

    [SerializeField]
    private Text uiText;
    private float timeUntilDisplay = 0;
    private float intervalForCharacterDisplay = 0.05f;
    private string Katakana_Text = string.Empty;
    private float timeElapsed = 1f;
    private int lastUpdateCharacter = -1;
    /// <summary>
    /// True once the whole caption has had time to appear, because timeUntilDisplay holds the full
    /// reveal length.
    /// </summary>
    public bool IsCompleteDisplayText { get { return Time.time > timeElapsed + timeUntilDisplay; } }

    // Use this for initialization
    void Awake() {
        Topic = TopicControl.GetComponent<QuizData>();
        Word_Open = 0;
        Page = 1;
        FreePage = true;
    }

    void Start() {
        Word_Open = 0;
        Page = 1;
        Re();
    }

    public void Re() {
        Loading(Page);
        SetNextLine("選擇上方單字，", "學習片假名、羅馬音！");
    }

    // 頁數切換
    public void FreePage_C() {
        FreePage = !FreePage;
        TopicControl.GameControl.MusicControl.SEPlay("Touch");
        Start();
    }

    void Update() {
        float elapsed = Time.time - timeElapsed;
        // This is the fraction of the reveal time that has passed: a 20-character caption takes 1
        // s, so after 0.5 s ten characters show.
        float rate = Mathf.Clamp01(elapsed / timeUntilDisplay);
        int displayCharacters = (int)(rate * Katakana_Text.Length);

        // The Text is rewritten only when the number of visible characters changes.
        if(displayCharacters != lastUpdateCharacter) {
            uiText.text = Katakana_Text.Substring(0, displayCharacters);

            lastUpdateCharacter = displayCharacters;
        }
    }

    public void SetNextLine(string x, string y) {
        Katakana_Text = x + "\n" + y;

        timeUntilDisplay = Katakana_Text.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        // Set to -1 so the next Update redraws even if the visible count happens to match the old
        // one.
        lastUpdateCharacter = -1;
    }


    // 讀入本頁單字
    void Loading(int P) {
        if (FreePage) {
            // 頁數
            int pagenumber = P - 1;
            int last = pagenumber * 10;

            for (int i = 0; i < 5; i++) {
                // Page P uses ten consecutive ABCD entries, two per line, so page 2 reads indices
                // 10 to 19.
                Words[i].text = Topic.ABCD[last + i * 2] + "\n" + Topic.ABCD[last + i * 2 + 1];
            }

            Page_text.text = Page + "<size=15>/10</size>";

            // Buttons 0 and 1 step forward and buttons 2 and 3 step back. Buttons 1 and 3 are
            // enabled only where P plus or minus five stays within the page range.
            PageBtn[0].interactable = P < 10;
            PageBtn[1].interactable = P < 6;
            PageBtn[2].interactable = P > 1;
            PageBtn[3].interactable = P > 5;
        } else {
            // 頁數
            int pagenumber = P - 1;
            int firstQuiz = pagenumber * 5;
            // Each quiz owns eight Japanglish entries. Page 2 shows quizzes 6 to 10 starting at
            // index 40, and the two lines shown are entries 0 and 2 of each block.
            int last = firstQuiz * 8;

            for (int i = 0; i < 5; i++) {
                int offset = 8 * i;
                int quiz = firstQuiz + i;

                // Quiz keys are counted from 1, hence quiz + 1.
                if(PlayerPrefs.GetInt("第" + (quiz + 1) + "題") == 1) {
                    Words[i].text = Topic.Japanglish[last + offset] + "\n" + Topic.Japanglish[last + offset + 2];
                } else {
                    Words[i].text = "<color=#8D8D8DFF><size=20>尚未解鎖</size></color>";
                }
            }

            Page_text.text = Page + "<size=15>/55</size>";

            PageBtn[0].interactable = P < 55;
            PageBtn[1].interactable = P < 51;
            PageBtn[2].interactable = P > 1;
            PageBtn[3].interactable = P > 5;
        }

        WordsAnim.Play("Jump", 0, 0);
    }

    // 開始Next page
    public void NextPage(int g) {
        if (FreePage) {
            if (Page < 10) {
                Page += g;
                Loading(Page);
                TopicControl.GameControl.MusicControl.SEPlay("03page");
            }
        } else {
            if (Page < 55) {
                Page += g;
                Loading(Page);
                TopicControl.GameControl.MusicControl.SEPlay("03page");
            }
        }
    }

    // 開始Previous page
    public void PreviousPage(int g) {
        if (Page > 1) {
            Page -= g;
            Loading(Page);
            TopicControl.GameControl.MusicControl.SEPlay("03page");
        }
    }

    // 單字按鈕
    public void Touch_Btn(int x) {
        if (FreePage) {
            if (TopicControl.GameControl.MusicControl.CanPlay) {
                // 頁數
                int pagenumber = (Page - 1) * 5 + x;
                // x counts from 1 here. Page 1, button 1 gives index 0, and page 2, button 3 gives
                // word 8 at EFGH index 14.
                int last = (Page - 1) * 10 - 2 + x * 2;

                // 有語音的單字
                if (pagenumber <= 47) {
                    // Reached only for words up to 47, which have a clip under Free/. Later words
                    // do nothing when touched.
                    TopicControl.GameControl.MusicControl.VocalsPlay("Free/" + pagenumber);

                    // 兩次第N按鈕 一樣
                    if (Word_Open != pagenumber) {
                        Word_Open = pagenumber;

                        // 顯示片假名、羅馬音
                        SetNextLine(Topic.EFGH[last], Topic.EFGH[last + 1]);
                    }
                }
            }
        } else {
            int pagenumber = (Page - 1) * 5;
            // 處理 播放過的 題目
            if (PlayerPrefs.GetInt("第" + (pagenumber + x) + "題") == 1 && TopicControl.GameControl.MusicControl.CanPlay) {
                // 頁數
                int quizNumber = (Page - 1) * 5 + x;
                // 播放語音
                TopicControl.GameControl.MusicControl.VocalsPlay("" + quizNumber);

                // 兩次第N按鈕 一樣
                if (Word_Open != quizNumber) {
                    // On a new quiz, the caption shows index 1 of its eight-entry Japanglish block
                    // together with its Romaji entry.
                    Word_Open = quizNumber;

                    // 顯示片假名、羅馬音
                    SetNextLine(Topic.Japanglish[(quizNumber - 1) * 8 + 1], Topic.Romaji[quizNumber - 1]);
                }
            }
        }
    }
}
