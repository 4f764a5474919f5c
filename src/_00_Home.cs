/*
 * Start screen that shows one random tip; when the player starts, it loads scene "01"
 * asynchronously and drives a progress bar and a percentage text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _00_Home : MonoBehaviour {
    public GameObject loadingx;
    private string[] Tips = { "清除資料會遺失當前遊戲進度！",
                                 "有遊戲問題可以到粉專留言哦！",
                                 "答題中使用的道具效果，在離開後會消失，所以不要放棄哦！",
                                 "每答對一道題目，都能獲得勾玉。",
                                 "清除資料會使遊戲內容歸零！"
    };
    int loading;
    public Text loadText;
    public Image loadImage;
    public GameObject Re_Btn, OTJ;
    public Text OT;

    void Start() {
        // Integer Random.Range excludes its upper bound, so 0 to 4 covers all five tips.
        OT.text = "【提醒】\n" + Tips[Random.Range(0, 5)];
    }
    public void ReloadScene() {//按下開始
        Re_Btn.gameObject.SetActive(false);
        StartCoroutine("Loading_Bar");
    }
    IEnumerator Loading_Bar() {//開始進度條
        loadingx.gameObject.SetActive(true);
        yield return new WaitForSeconds(.05f);
        AsyncOperation async = SceneManager.LoadSceneAsync("01");
        loadText.text = "載入中..." + loading.ToString() + "%";
        // Async progress stops at 0.9 until the scene activates, so adding 0.1 lets the bar and
        // text reach 100%.
        loadImage.fillAmount = async.progress + .1f;

        while (!async.isDone) {
            loading = (int)(async.progress * 100);
            loadText.text = "Loading" + (loading + 10).ToString() + "%";
            loadImage.fillAmount = async.progress + .1f;
            yield return null;
        }
        OTJ.gameObject.SetActive(false);
    }
}
