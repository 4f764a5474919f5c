using UnityEngine;

public class _19_Furniture_Change : MonoBehaviour {
    // 房間裡的傢俱（商品 2 ~ 13）
    public GameObject[] Furniture = new GameObject[12];

    void Start() {
        Re_change();
    }

    // 顯示已擁有的傢俱
    public void Re_change() {
        for (int i = 0; i < Furniture.Length; i++)
            Furniture[i].SetActive(PlayerPrefs.GetInt("Commodity" + (i + 2)) != 0);
    }
}
