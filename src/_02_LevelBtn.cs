/*
 * Shows one level's state. ReLife counts the cleared quizzes in its range from PlayerPrefs and
 * adds them to the shared _00_GameControl.Overfulfil. ReLife2 then chooses between the fully
 * cleared, sealed and open states and sets Seal, the label and the progress bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class _02_LevelBtn : MonoBehaviour {
    // 按鈕
    private Button isBtn;
    // 封印
    public int Over;

    // 本題目範圍
    public int Range01;
    public int Range02;

    public GameObject HP_Bar;
    public Image HP;
    public Text Over_Text;
    public Text m_100Text;

    public bool Seal;


    public int All; // 歷史紀錄
    public int Range; // 題目多少


    // Use this for initialization
    void Awake() {
        isBtn = gameObject.GetComponent<Button>(); // 這顆按鈕本身
    }

    void Start() {
                
    }

    // 更新關卡狀態
    public void ReLife() {       
        // 從這題範圍 取走 題目資料
        All = 0;
        // Range02 is exclusive, so Range01 10 and Range02 20 cover quizzes 10 to 19, a range of
        // 10.
        Range = Range02 - Range01;


        // 算封印解除數 → 判斷是否解除
        for (int i = Range01; i < Range02; i++) {
            if (PlayerPrefs.GetInt("第" + i + "題") == 1) {
                All++;
                _00_GameControl.Overfulfil++;
            }
        }

        ReLife2();
    }

    // 顯示
    void ReLife2() {
        // A fully cleared level disables its button and leaves Seal as it was.
        if(All >= Range) {
            isBtn.interactable = false;
            Over_Text.text = "解除封印!!";
            HP_Bar.gameObject.SetActive(false);
        } else {
            // An Over of 999 marks a level that only a Commodity0 or Commodity1 value of 99 opens,
            // not the clear count.
            if(Over == 999) {
                if (PlayerPrefs.GetInt("Commodity0") == 99 || PlayerPrefs.GetInt("Commodity1") == 99) {
                    Seal = false;

                    // Three of ten cleared fills the bar to 0.3.
                    float progress = (float)All / Range;

                    m_100Text.text = All + "/" + Range;
                    Over_Text.text = gameObject.name;
                    HP_Bar.gameObject.SetActive(true);
                    HP.fillAmount = progress;
                }else {
                    Seal = true;

                    HP_Bar.gameObject.SetActive(false);
                    Over_Text.text = "尚未解鎖擴充";
                }
            }else if (_00_GameControl.Overfulfil >= Over) {
                Seal = false;

                float progress = (float)All / Range;

                m_100Text.text = All + " / " + Range;
                Over_Text.text = gameObject.name;
                HP_Bar.gameObject.SetActive(true);
                HP.fillAmount = progress;
                
            }else {
                Seal = true;

                HP_Bar.gameObject.SetActive(false);
                // With Over 20 and 12 cleared so far, this reads 8 more quizzes to unlock.
                Over_Text.text = "還差 <color=#FFBC44FF>" + (Over - _00_GameControl.Overfulfil) + "</color> 題解鎖";
            }
        }
    }
}
