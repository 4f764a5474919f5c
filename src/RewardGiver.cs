/*
 * Fills the reward panel's text with the coin count, wrapping the number in a color tag, and then
 * shows the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardGiver : MonoBehaviour {
    public Text Get_Text;

    // 顯示獲得的小判數
    public void Openthis(int x) {
        Get_Text.text = "獲得 <color=#FFF92BFF>" + x + "</color> 小判！";
        gameObject.SetActive(true);
    }
}
