using UnityEngine;

public class m_PageCavas : MonoBehaviour {
    // 門後的頁面：0 關卡、1 商店、2 單字、3 設定
    public GameObject[] Page = new GameObject[4];
    public WordPractice WordPractice;

    // 開啟第 x 頁，關閉其他頁
    public void Page_Open_Close(int x) {
        for (int i = 0; i < Page.Length; i++)
            Page[i].SetActive(i == x);
    }

    // 更新單字頁
    public void Re_Words() {
        WordPractice.Re();
    }
}
