/*
 * Drives a shop button for a single permanent purchase whose ownership is stored as a PlayerPrefs
 * integer under "Commodity" plus Buy_Number, where 0 means not owned. Start decides which click
 * handler to attach: item 1 is bought with Koban through OnClick_0 and stored as 99, and items
 * other than 0 and 1 are bought with Magatama through OnClick_1 and stored as 1. Start and each
 * successful purchase end in Re, which greys the button out once the stored value is non-zero, so
 * a bought item stays disabled across sessions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class OneTimePurchase : MonoBehaviour
{
    /// <summary>
    /// Suffix of the PlayerPrefs key "Commodity" + Buy_Number; 0 and 1 get their own branches in
    /// Start, and any other value is sold for Magatama.
    /// </summary>
    public int Buy_Number;
    public int Buy_Cost;
    /// <summary>
    /// Number of a prerequisite commodity, with 0 meaning none; for example, Buy_Limit 17 lets
    /// OnClick_1 sell only once "Commodity17" is non-zero.
    /// </summary>
    public int Buy_Limit;
    public GameObject Thanks_Obj;
    _00_GameControl GameControl;
    Button Btn;

    void Awake()
    {
        Btn = gameObject.GetComponent<Button>();
    }

    void Start()
    {
        // GameControl is looked up only for unowned items, and the handlers that use it are
        // attached only inside this branch.
        if (PlayerPrefs.GetInt("Commodity" + Buy_Number) == 0)
        {
            GameControl = GameObject.Find("GameControl").GetComponent<_00_GameControl>();
            if (Buy_Number == 1)
            {
                if (PlayerPrefs.GetInt("Commodity1") == 99)
                {
                    Btn.interactable = false;
                    print("已經擁有擴充");
                }
                else
                {
                    Btn.onClick.AddListener(OnClick_0);
                }
            }
            else if (Buy_Number == 0)
            {
                if (PlayerPrefs.GetInt("Commodity0") == 99)
                {
                    Btn.interactable = false;
                    print("已經擁有移除廣告");
                }
            } 
            else
            {
                Btn.onClick.AddListener(OnClick_1);
            }
        }
        Re();
    }

    //購買 1 (擴充關卡) 使用小判購買
    void OnClick_0()
    {
        if (PlayerPrefs.GetInt("Commodity1") == 0)
        {
            if (PlayerPrefs.GetInt("Koban") >= Buy_Cost)
            {
                PlayerPrefs.SetInt("Koban", PlayerPrefs.GetInt("Koban") - Buy_Cost);
                // Item 1 is marked with 99 rather than 1, and Start checks for exactly 99 when
                // deciding whether it is owned.
                PlayerPrefs.SetInt("Commodity1", 99);
                Re();
                GameControl.Money_J();
                GameControl.MusicControl.SEPlay("GetMoney");
                GameControl.Coin_Re();
                if(Thanks_Obj != null)
                {
                    Thanks_Obj.gameObject.SetActive(true);
                }
            }
            else
            {
                GameControl.Open_Talk_C("NoMoneyTalk", 0);
                print("錢不夠");
            }
        }
    }

    //其他使用勾玉購買
    void OnClick_1()
    {
        if (PlayerPrefs.GetInt("Commodity" + Buy_Number) == 0)
        {
            if (Buy_Limit == 0 || PlayerPrefs.GetInt("Commodity" + Buy_Limit) != 0)
            {
                if (PlayerPrefs.GetInt("Magatama") >= Buy_Cost)
                {
                    GameControl.Money_J();
                    PlayerPrefs.SetInt("Magatama", PlayerPrefs.GetInt("Magatama") - Buy_Cost);
                    PlayerPrefs.SetInt("Commodity" + Buy_Number, 1);
                    Re();
                    GameControl.MusicControl.SEPlay("GetMoney");
                    GameControl.Coin_Re();
                    StartCoroutine(Door_Change());
                }
                else
                {
                    GameControl.Open_Talk_C("NoMoneyTalk", 5);
                }
            }
            else
            {
                GameControl.Open_Talk_C("NoMoneyTalk", 5);
            }
        }
    }

    /// <summary>
    /// A stored value of 0, which is also what PlayerPrefs returns for a missing key, leaves the
    /// button usable, while 1 or 99 disables it.
    /// </summary>
    void Re()
    {
        Btn.interactable = (PlayerPrefs.GetInt("Commodity" + Buy_Number) == 0);
    }

    /// <summary>
    /// CanDoor is false for the whole second between closing the doors and reopening them, with
    /// Furniture_Change.Re_change called in between.
    /// </summary>
    IEnumerator Door_Change()
    {
        GameControl.CanDoor = false;
        GameControl.Door_Open_Close(false);
        yield return new WaitForSeconds(1);
        GameControl.Furniture_Change.Re_change();
        GameControl.Door_Open_Close(true);
        GameControl.CanDoor = true;
    }
}
