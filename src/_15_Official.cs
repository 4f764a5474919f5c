/*
 * Button handlers that open external pages through Application.OpenURL and quit the application.
 * Opening the Facebook or Instagram page also grants 50 Koban the first time, guarded by that
 * page's own PlayerPrefs flag.
 */
using UnityEngine;

public class _15_Official : MonoBehaviour
{
    //開啟粉絲專頁
    public RewardGiver Get_J;
    public void OpenFacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/example.studio/");
        // The flag is set in the same step as the reward, so later visits open the page but grant
        // nothing; Get_J.Openthis receives the same 50.
        if (PlayerPrefs.GetInt("FB_Get") == 0)
        {
            PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + 50);
            PlayerPrefs.SetInt("FB_Get", 1);
            Get_J.Openthis(50);
        }
    }

    public void OpenInstagramPage()
    {
        Application.OpenURL("https://www.instagram.com/example.studio/");
        if (PlayerPrefs.GetInt("IG_Get") == 0)
        {
            PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") + 50);
            PlayerPrefs.SetInt("IG_Get", 1);
            Get_J.Openthis(50);
        }
    }

    /// <summary>
    /// Unlike the two pages above, the YouTube and store links give no reward.
    /// </summary>
    public void OpenYoutubeChannel()
    {
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
    }

    //開啟遊戲
    public void OpenGameOneStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gojyuon");
    }

    public void OpenGameTwoStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kuizu");
    }

    public void OpenGameThreeStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kuizu2018");
    }

    //離開遊戲
    public void Exit()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
}
