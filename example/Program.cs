// 代替 Unity 的場景與播放器：建立兩個場景（00 標題、01 遊戲）的物件並設定 Inspector 的欄位，
// 執行畫格，並接受輸入的指令：click 名稱、drag 名稱 Y、wait 秒數、show、quit。
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// UTF-8 is set for both output and input, so Chinese prompts and object names print and parse
    /// correctly. The loop ends at end of input or once the quit command sets Host.Quit.
    /// </summary>
    public static void Main() {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Start();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Title and Game are passed as methods, so their objects are built only when Host runs them
    /// for scenes "00" and "01".
    /// </summary>
    public static void Start() {
        Host.AddScene("00", Title);
        Host.AddScene("01", Game);
        Host.Start("00");
    }

    /// <summary>
    /// The line is split on spaces with empty entries dropped, so "drag  Slide1_3  -120" gives
    /// [drag, Slide1_3, -120]. The target is the first object in Host.Objects with exactly that
    /// name, so when names repeat, the earliest one wins.
    /// </summary>
    public static void Command(string line) {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject o = w.Length > 1 ? Host.Objects.FirstOrDefault(x => x.name == w[1]) : null;
        // A blank line has no words, so FirstOrDefault gives null and the null case ignores it
        // without printing usage.
        switch (w.FirstOrDefault()) {
            case "click":
                Button b = o?.GetComponent<Button>();
                // The click is refused when there is no such object, it has no Button, it or an
                // ancestor is inactive, or the button is not interactable.
                if (b == null || !o.activeInHierarchy || !b.interactable) {
                    Console.WriteLine("無法按下 " + w.ElementAtOrDefault(1));
                    break;
                }
                // The mouse position is set to the button before its listeners run, so any handler
                // that reads Input.mousePosition sees the click at the button.
                Input.mousePosition = o.transform.position;
                b.onClick.Invoke();
                // After the listeners, Host.Frame is called with true. After a drag it is called
                // with no argument.
                Host.Frame(true);
                break;
            case "drag":
                ScrollRect s = o?.GetComponent<ScrollRect>();
                // The invariant culture makes "-1.5" parse with a dot on any system locale. When
                // the name is missing, ElementAtOrDefault(1) gives null and the message ends
                // without a name.
                if (s == null || !s.isActiveAndEnabled || w.Length < 3 || !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
                    Console.WriteLine("無法拖曳 " + w.ElementAtOrDefault(1));
                    break;
                }
                // The new y is written between begin-drag and end-drag, so the end handler already
                // sees the moved content.
                o.GetComponent<IBeginDragHandler>().OnBeginDrag(new PointerEventData());
                s.content.localPosition.y = y;
                o.GetComponent<IEndDragHandler>().OnEndDrag(new PointerEventData());
                Host.Frame();
                break;
            case "wait":
                // Seconds may be fractional, e.g. "wait 0.5". A missing or non-numeric value
                // prints a message and does not wait.
                if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
                    Console.WriteLine("無法等待 " + w.ElementAtOrDefault(1));
                    break;
                }
                Host.Wait(seconds);
                break;
            case "show":
                // Roots are the objects with no parent. Show walks down from each root, so every
                // object appears once, under its parent.
                foreach (GameObject root in Host.Objects.Where(x => x.transform.parent == null).ToList())
                    Show(root.transform, 0);
                break;
            case "quit":
                // Main's loop checks this flag before it reads the next line.
                Host.Quit = true;
                break;
            case null:
                break;
            default:
                // Any unknown first word prints the usage line.
                Console.WriteLine("指令：click 名稱 | drag 名稱 Y | wait 秒數 | show | quit");
                break;
        }
    }

    // 印出畫面：啟用中的物件、文字、圖片、按鈕與動畫
    static void Show(Transform t, int depth) {
        // An inactive object returns at once. Its children are skipped with it because they are
        // not active in the hierarchy either.
        GameObject o = t.gameObject;
        if (!o.activeInHierarchy) return;
        // Each level adds two spaces of indent, so a slide letter at depth 3 is indented six
        // spaces.
        string line = new string(' ', depth * 2) + o.name;
        Text text = o.GetComponent<Text>();
        // Tags are stripped and line breaks become " / ", so "獲得 <color=#FFF92BFF>5</color> 小判！"
        // prints as "獲得 5 小判！".
        if (text != null) line += "：" + Regex.Replace(text.text, "<[^>]*>", "").Replace("\n", " / ");
        Image image = o.GetComponent<Image>();
        // With no sprite, the fill is shown as a percent, e.g. fillAmount 0.25 prints " [25%]".
        if (image != null) line += image.sprite != null ? " [" + image.sprite.name + "]" : " [" + image.fillAmount.ToString("0%") + "]";
        ScrollRect scroll = o.GetComponent<ScrollRect>();
        // A disabled ScrollRect is shown with its y followed by (鎖定).
        if (scroll != null) line += " y=" + scroll.content.localPosition.y + (scroll.enabled ? "" : " (鎖定)");
        Button button = o.GetComponent<Button>();
        if (button != null) line += button.interactable ? " <可按>" : " <不可按>";
        Animator anim = o.GetComponent<Animator>();
        // The Animator's bools are printed as key=value, followed by its state. TrimEnd removes
        // the trailing space left when there are no bools or no state.
        if (anim != null) line += " " + string.Join(" ", anim.bools.Select(p => p.Key + "=" + p.Value)) + " " + anim.state;
        Console.WriteLine(line.TrimEnd());
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1);
    }

    /// <summary>
    /// The parent is set before SetActive. By default the object is a root and active.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true) {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the new component rather than the object. Callers reach the object through
    /// .gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Creates the object and its Button together and attaches the click listener straight away.
    /// </summary>
    static Button Btn(string name, GameObject parent, UnityAction click, bool active = true) {
        Button b = Add<Button>(name, parent, active);
        b.onClick.AddListener(click);
        return b;
    }

    // 面板：文字 + 按下就關閉
    static Text Panel(string name, GameObject parent = null) {
        // The panel starts inactive. Its listener captures b, so clicking the panel hides that
        // same panel. The Text is returned so the caller can set the message.
        Button b = Add<Button>(name, parent, false);
        b.onClick.AddListener(() => b.gameObject.SetActive(false));
        return b.gameObject.AddComponent<Text>();
    }

    // 場景 00：標題
    static void Title() {
        // The Start button calls ReloadScene. The Loading group starts inactive, so its Text and
        // Image children are hidden with it.
        Add<Camera>("Main Camera");
        _00_Home home = Add<_00_Home>("Home");
        home.OTJ = Obj("Tip");
        home.OT = home.OTJ.AddComponent<Text>();
        home.Re_Btn = Btn("Start", null, home.ReloadScene).gameObject;
        home.loadingx = Obj("Loading", null, false);
        home.loadText = Add<Text>("LoadText", home.loadingx);
        home.loadImage = Add<Image>("LoadBar", home.loadingx);
    }

    // 場景 01：遊戲
    static void Game() {
        Add<Camera>("Main Camera");
        AudioSource music = Add<AudioSource>("Music");
        Add<AudioSource>("SE");
        Add<AudioSource>("Vocals");
        // The music control sits on the Music object and is shared with the game control and the
        // shop below.
        _04_MusicControl mc = music.gameObject.AddComponent<_04_MusicControl>();

        GameObject control = Obj("GameControl");
        _00_GameControl gc = control.AddComponent<_00_GameControl>();
        _01_ClickSakura click = control.AddComponent<_01_ClickSakura>();
        Purchaser purchaser = control.AddComponent<Purchaser>();
        click.Sakura = Obj("Sakura");
        click.Sakura.AddComponent<_02_Sakura>().recoveryTime = 1f;
        // Each template is handed to Host.Prefab only after its component is set, e.g. Sakura with
        // recoveryTime 1 and CoinJump with _03_Delete.
        Host.Prefab(click.Sakura);
        gc.Money_Jump = Obj("CoinJump");
        gc.Money_Jump.AddComponent<_03_Delete>();
        Host.Prefab(gc.Money_Jump);
        gc.MusicControl = mc;

        // 房間與傢俱
        _19_Furniture_Change room = Add<_19_Furniture_Change>("Room");
        // Furniture is filled slot by slot, so room.Furniture must already hold at least 12
        // entries. Every item starts inactive and is a child of Room.
        string[] furniture = { "掛軸", "行燈", "櫻花", "屏風", "木櫃", "炎上", "夏葉", "幸魂", "御彤", "茜染", "鈴音", "高尾" };
        for (int i = 0; i < 12; i++)
            room.Furniture[i] = Obj(furniture[i], room.gameObject, false);
        gc.Furniture_Change = room;

        gc.DoorAnim = Add<Animator>("Door");
        // The door starts with its Open bool false, so show prints Open=False on Door.
        gc.DoorAnim.SetBool("Open", false);
        string[] coins = { "Koban", "Magatama", "Koikoi", "Daruma", "Fude" };
        // Coin_Text slots follow the coins order: 0 Koban through 4 Fude.
        for (int i = 0; i < 5; i++)
            gc.Coin_Text[i] = Add<Text>(coins[i]);
        Button save = Btn("KobanSave", null, gc.Get_Koban_Save);
        gc.Koban_Save_Text = save.gameObject.AddComponent<Text>();
        gc.Koban_Save_Img = save.gameObject.AddComponent<Image>();
        gc.AdmobShow = Add<AdmobI>("Admob");

        string[] main = { "Levels", "Shop", "Words", "Settings" };
        gc.MainBtn = new GameObject[4];
        for (int i = 0; i < 4; i++) {
            // Each lambda captures its own copy x. Capturing i directly would make every button
            // call Page_Open(4).
            int x = i;
            gc.MainBtn[i] = Btn(main[i], null, () => gc.Page_Open(x)).gameObject;
        }

        // 門後的頁面
        gc.PageCavas = Add<m_PageCavas>("Pages");
        string[] pages = { "LevelPage", "ShopPage", "WordPage", "SettingPage" };
        for (int i = 0; i < 4; i++)
            gc.PageCavas.Page[i] = Obj(pages[i], gc.PageCavas.gameObject, false);

        // 答題
        GameObject quiz = Obj("Quiz", null, false);
        _09_TopicControl tc = quiz.AddComponent<_09_TopicControl>();
        QuizData data = quiz.AddComponent<QuizData>();
        tc.GameControl = gc;
        tc.Topic_Katakana = Add<Text>("Katakana", quiz);
        tc.V_FX = Obj("VoiceFX", quiz, false);
        tc.Daruma_FX = Obj("DarumaFX", quiz, false);
        tc.Ink_FX = Obj("InkFX", quiz, false);
        tc.Ink_Water = Add<ParticleSystem>("InkWater", quiz).gameObject;
        tc.CanVerification = Btn("Verify", quiz, tc.Verification);
        tc.CanVerification2 = Btn("Verify2", quiz, tc.Verification);
        Btn("Voice", quiz, tc.Words_Voice);
        tc.Good_Text = Add<Text>("Good", quiz, false);
        tc.Good_Answer = tc.Good_Text.gameObject;
        // Wrong is a Panel, so clicking it hides it again.
        tc.Wrong_Answer = Panel("Wrong", quiz).gameObject;
        tc.Wrong_Answer.GetComponent<Text>().text = "答錯了！";
        // Every frame shares this array: index 0 is Unlock and index 1 is Lock.
        Sprite[] locks = { new Sprite { name = "Unlock" }, new Sprite { name = "Lock" } };
        // Three frames of eight slides with five letters each give 120 letter Texts. Slide f_s has
        // content Slide f_s_ and letters named "1" to "5", e.g. Slide2_5_/3.
        for (int f = 0; f < 3; f++) {
            _10_TopicFrame frame = Add<_10_TopicFrame>("Frame" + (f + 1), quiz);
            frame.GameControl = gc;
            frame.Open_Lock = locks;
            frame.Ink_Over = Obj("InkOver", frame.gameObject, false);
            frame.NewLine = Obj("NewLine", frame.gameObject, false);
            frame.Slide = new _11_PasswordSlide[8];
            for (int s = 0; s < 8; s++) {
                string name = "Slide" + (f + 1) + "_" + (s + 1);
                _11_PasswordSlide slide = Add<_11_PasswordSlide>(name, frame.gameObject);
                slide.gameObject.AddComponent<Image>();
                ScrollRect scroll = slide.gameObject.AddComponent<ScrollRect>();
                scroll.content = (RectTransform)Obj(name + "_", slide.gameObject).transform;
                // The drag command targets the slide by name and moves this content's y. The same
                // content object is passed to _11_PasswordSlide as scrollRect.
                slide.scrollRect = scroll.content.gameObject;
                slide.TopicFrame = frame;
                for (int c = 0; c < 5; c++)
                    slide.EnglishText[c] = Add<Text>("" + (c + 1), slide.scrollRect);
                frame.Slide[s] = slide;
            }
            tc.TopicFrame[f] = frame;
        }
        // The five battle buttons start not interactable. Only the first three get a Skill_Text,
        // in the order Koikoi, Daruma, Ink. Home calls Battel_or_Home(false).
        UnityAction[] battle = { tc.UseKoikoi, tc.UseDaruma, tc.UseInk, tc.Game_Talk, () => gc.Battel_or_Home(false) };
        string[] battleNames = { "UseKoikoi", "UseDaruma", "UseInk", "Help", "Home" };
        gc.BattelBtn = new GameObject[5];
        for (int i = 0; i < 5; i++) {
            Button b = Btn(battleNames[i], quiz, battle[i]);
            b.interactable = false;
            if (i < 3) gc.Skill_Text[i] = b.gameObject.AddComponent<Text>();
            gc.BattelBtn[i] = b.gameObject;
        }

        // 頁面 0：關卡
        GameObject levelPage = gc.PageCavas.Page[0];
        LevelSelect ls = levelPage.AddComponent<LevelSelect>();
        gc.LevelPage = ls;
        ls.TopicQuiz = quiz;
        ls.TopicControl = tc;
        ls.Page_Obj = Obj("LevelPages", levelPage);
        // Level i gets Range01 = 5i+1 and Range02 = 5i+6, so Level1 covers 1–6 and Level4 covers
        // 16–21. Over is 0, 3, 8 and 999, and x is 0, 800, 1600 and 2400.
        int[] over = { 0, 3, 8, 999 };
        ls.LevelBtn = new _02_LevelBtn[4];
        for (int i = 0; i < 4; i++) {
            int x = i;
            Button b = Btn("Level" + (i + 1), ls.Page_Obj, () => ls.Grade_Selection(x));
            b.transform.localPosition.x = 800 * i;
            _02_LevelBtn level = b.gameObject.AddComponent<_02_LevelBtn>();
            level.Over = over[i];
            level.Range01 = i * 5 + 1;
            level.Range02 = i * 5 + 6;
            level.Over_Text = b.gameObject.AddComponent<Text>();
            level.HP = Add<Image>("Level" + (i + 1) + "Bar", b.gameObject);
            level.HP_Bar = level.HP.gameObject;
            level.m_100Text = level.HP_Bar.AddComponent<Text>();
            ls.LevelBtn[i] = level;
        }
        ls.Page_Props[0] = Btn("LevelPrev", levelPage, () => ls.Next_Page(-1));
        ls.Page_Props[1] = Btn("LevelNext", levelPage, () => ls.Next_Page(1));
        ls.PageDotsText = Add<Text>("LevelDots", levelPage);
        // Next is a child of Good, which starts inactive, so Next can be clicked only while Good
        // is shown.
        Btn("Next", tc.Good_Answer, ls.Next_Topic);

        // 頁面 1：商店
        GameObject shopPage = gc.PageCavas.Page[1];
        PropsShop shop = shopPage.AddComponent<PropsShop>();
        _15_Official official = shopPage.AddComponent<_15_Official>();
        shop.MusicControl = mc;
        shop.P_Obj = Obj("ShopPages", shopPage);
        // Info1 to Info24 each pass their own number to Open_Instructions.
        for (int i = 1; i <= 24; i++) {
            int x = i;
            Btn("Info" + i, shop.P_Obj, () => shop.Open_Instructions(x));
        }
        GameObject thanks = Panel("Thanks").gameObject;
        thanks.GetComponent<Text>().text = "感謝你的購買！";
        purchaser.Thanks_Obj = thanks;
        Btn("BuyAdRemove", shop.P_Obj, purchaser.BuyNonConsumable).gameObject.AddComponent<OneTimePurchase>().Thanks_Obj = thanks;
        Btn("BuyKoban", shop.P_Obj, purchaser.BuyConsumable);
        // Buy1 to Buy13 are made with Add<Button>, so no listener is attached here. Their number,
        // cost and limit are stored on OneTimePurchase.
        OneTimePurchase expansion = Add<Button>("Buy1", shop.P_Obj).gameObject.AddComponent<OneTimePurchase>();
        expansion.Buy_Number = 1;
        expansion.Buy_Cost = 300;
        expansion.Thanks_Obj = thanks;
        // foreach gives each lambda its own cost. The names Buy30, Buy45 and Buy20 do not clash
        // with Buy2 to Buy13.
        foreach (int cost in new[] { 30, 45, 20 })
            Btn("Buy" + cost, shop.P_Obj, () => gc.Buy_Use(cost));
        int[] price = { 1, 2, 3, 3, 4, 5, 5, 5, 5, 3, 5, 8 };
        int[] limit = { 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 11, 12 };
        // Index i configures Buy(i+2): i=0 makes Buy2 with cost 1 and limit 0, and i=11 makes
        // Buy13 with cost 8 and limit 12.
        for (int i = 0; i < 12; i++) {
            OneTimePurchase buy = Add<Button>("Buy" + (i + 2), shop.P_Obj).gameObject.AddComponent<OneTimePurchase>();
            buy.Buy_Number = i + 2;
            buy.Buy_Cost = price[i];
            buy.Buy_Limit = limit[i];
        }
        Btn("Facebook", shop.P_Obj, official.OpenFacebookPage);
        Btn("Instagram", shop.P_Obj, official.OpenInstagramPage);
        Btn("YouTube", shop.P_Obj, official.OpenYoutubeChannel);
        Btn("Game1", shop.P_Obj, official.OpenGameOneStore);
        Btn("Game2", shop.P_Obj, official.OpenGameTwoStore);
        Btn("Game3", shop.P_Obj, official.OpenGameThreeStore);
        shop.Page_Props[0] = Btn("ShopPrev", shopPage, () => shop.Next_Page(-1));
        shop.Page_Props[1] = Btn("ShopNext", shopPage, () => shop.Next_Page(1));
        shop.PageDots = Add<Text>("ShopDots", shopPage);
        shop.T_Instructions = Add<Text>("Instructions", shopPage, false);
        shop.W_Instructions = shop.T_Instructions.gameObject;
        // InfoClose is a child of Instructions, which starts inactive, so it can be clicked only
        // while instructions are open.
        Btn("InfoClose", shop.W_Instructions, shop.Close_Instructions);

        // 頁面 2：單字
        GameObject wordPage = gc.PageCavas.Page[2];
        WordPractice wp = wordPage.AddComponent<WordPractice>();
        gc.PageCavas.WordPractice = wp;
        wp.TopicControl = tc;
        wp.WordsAnim = wordPage.AddComponent<Animator>();
        wp.Words = new Text[5];
        for (int i = 0; i < 5; i++) {
            int x = i + 1;
            // Word buttons pass 1-based numbers: Word1 calls Touch_Btn(1).
            wp.Words[i] = Btn("Word" + x, wordPage, () => wp.Touch_Btn(x)).gameObject.AddComponent<Text>();
        }
        wp.Page_text = Add<Text>("WordPageNo", wordPage);
        // PageBtn order is Next1, Next5, Prev1, Prev5.
        wp.PageBtn = new[] {
            Btn("Next1", wordPage, () => wp.NextPage(1)), Btn("Next5", wordPage, () => wp.NextPage(5)),
            Btn("Prev1", wordPage, () => wp.PreviousPage(1)), Btn("Prev5", wordPage, () => wp.PreviousPage(5)),
        };
        Btn("FreeSwitch", wordPage, wp.FreePage_C);
        // uiText is non-public, so it is set by reflection under this exact name.
        typeof(WordPractice).GetField("uiText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(wp, Add<Text>("WordKana", wordPage));

        // 頁面 3：設定
        GameObject settingPage = gc.PageCavas.Page[3];
        Settings set = settingPage.AddComponent<Settings>();
        set.GameControl = gc;
        // Index 0 is 關 and index 1 is 開.
        set.Lantern = new[] { new Sprite { name = "關" }, new Sprite { name = "開" } };
        UnityAction[] lanterns = { set.OnOff_Music, set.OnOff_SE, set.OnOff_Vocals, set.OnOff_AD };
        string[] lanternNames = { "MusicLantern", "SELantern", "VoiceLantern", "AdLantern" };
        for (int i = 0; i < 4; i++) {
            // Lantern_btn and Lantern_Img are filled in place in the order music, SE, voice, ad.
            // Each lantern also gets an Animator.
            Button b = Btn(lanternNames[i], settingPage, lanterns[i]);
            set.Lantern_btn[i] = b.gameObject;
            set.Lantern_Img[i] = b.gameObject.AddComponent<Image>();
            b.gameObject.AddComponent<Animator>();
        }
        Btn("PropsLantern", settingPage, set.OnOff_Props);
        // Exit calls the _15_Official on the shop page.
        Btn("Exit", settingPage, official.Exit);

        // 對話框與獎勵
        Talk_Canvas talk = Add<Talk_Canvas>("Talk");
        talk.Topic = data;
        string[] talks = { "BuyTalk", "WordTalk", "NoMoneyTalk", "InformationTalk", "GameTalk" };
        // Open_Talk matches panels by name, so these names must equal the keys' prefixes in
        // Talk_Canvas.Lines.
        talk.Talks = talks.Select(n => Panel(n, talk.gameObject).gameObject).ToArray();
        gc.Talk_Canvas = talk;
        // The Reward panel is a root object. The game control and the official-links code use the
        // same RewardGiver.
        Text reward = Panel("Reward");
        gc.GetAnim = reward.gameObject.AddComponent<RewardGiver>();
        gc.GetAnim.Get_Text = reward;
        official.Get_J = gc.GetAnim;
    }
}
