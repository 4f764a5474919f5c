using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 每個測試：自己的存檔，從標題畫面重新開始，透過 example 的場景與指令操作
public class GameTests : IDisposable {
    readonly StringWriter output = new StringWriter();
    readonly string save = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    public GameTests() {
        // Each test instance points PlayerPrefs at its own temporary file. This is set before
        // Program.Start so the first load already reads from it.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", save);
        // Static fields outlive a test instance, so every non-public static of Purchaser is
        // cleared. Store state from an earlier test would otherwise carry into this one.
        foreach (FieldInfo f in typeof(Purchaser).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            f.SetValue(null, null);
        // Console output is captured so tests can assert on printed messages, such as failures,
        // links and voice lines.
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>
    /// Runs after every test, so no save file is left behind for the next one.
    /// </summary>
    public void Dispose() => File.Delete(save);

    static void Do(params string[] commands) {
        foreach (string c in commands) Program.Command(c);
    }
    /// <summary>
    /// First throws when no object has this name, so a missing object fails the test rather than
    /// returning null.
    /// </summary>
    static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);
    static string Text(string name) => Obj(name).GetComponent<Text>().text;
    static bool Shown(string name) => Obj(name).activeInHierarchy;
    static bool CanPress(string name) => Obj(name).GetComponent<Button>().interactable;
    static int Pref(string key) => PlayerPrefs.GetInt(key);

    // 第一次啟動後，先寫入存檔再重新啟動，進入遊戲
    static void Play(params (string key, int value)[] prefs) {
        Do("click Start", "wait 1");
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
        Program.Start();
        Do("click Start", "wait 1");
    }
    static void Quiz(int level) => Do("click Levels", "wait 1", "click Level" + level, "wait 2.5");
    /// <summary>
    /// Only active, enabled slides count, so slides belonging to hidden quizzes are ignored.
    /// </summary>
    static _11_PasswordSlide[] Slides() => Host.Objects.Select(o => o.GetComponent<_11_PasswordSlide>()).Where(s => s != null && s.isActiveAndEnabled).ToArray();
    /// <summary>
    /// Slide positions step by 100 from -250, so an answer at index 3 gives -250 + 300 = 50. Index
    /// 5 gives 250.
    /// </summary>
    static int Right(_11_PasswordSlide s) => -250 + 100 * Array.FindIndex(s.EnglishText, t => t.text == s.Answer);
    static void Solve() {
        foreach (_11_PasswordSlide s in Slides()) Do("drag " + s.name + " " + Right(s));
    }
    /// <summary>
    /// Solved(1, 3) gives ("第1題", 1), ("第2題", 1), ("第3題", 1).
    /// </summary>
    static (string, int)[] Solved(int from, int to) => Enumerable.Range(from, to - from + 1).Select(i => ("第" + i + "題", 1)).ToArray();

    [Fact]
    public void TitleShowsATipAndStartLoadsTheGame() {
        Assert.StartsWith("【提醒】\n", Text("Tip"));
        // Commands with missing or unparseable arguments must not throw. Only the bad wait
        // argument is expected to print a message.
        Do("click", "drag", "wait", "wait x");
        Assert.Contains("無法等待 x", output.ToString());
        Do("click Start");
        Assert.True(Shown("Loading"));
        Assert.False(Shown("Start"));
        Do("wait 1");
        Assert.NotNull(GameObject.Find("GameControl"));
    }

    [Fact]
    public void FirstStartSetsTheCountersAndALaterStartKeepsThem() {
        Do("click Start", "wait 1");
        Assert.Equal(new[] { "300", "0", "10", "10", "30" }, new[] { "Koban", "Magatama", "Koikoi", "Daruma", "Fude" }.Select(Text));
        Assert.Equal(1, Pref("Music"));
        Play(("Koban", 123), ("第2題", 1), ("第7題", 1));
        Assert.Equal("123", Text("Koban"));
        Assert.Equal(2, _00_GameControl.Overfulfil);
    }

    [Fact]
    public void MainButtonsOpenThePagesBehindTheDoor() {
        Do("click Start", "wait 1", "click Shop");
        Assert.True(Shown("ShopPage"));
        Assert.Equal("歡迎光臨！\n想買點什麼呢？", Text("BuyTalk"));
        Do("click Words");
        Assert.False(Obj("Door").GetComponent<Animator>().GetBool("Open"));
        Do("wait 1");
        Assert.True(Obj("Door").GetComponent<Animator>().GetBool("Open"));
        Assert.True(Shown("WordPage") && Shown("WordTalk"));
        Assert.False(Shown("ShopPage"));
        Do("click Settings", "wait 1");
        Assert.True(Shown("SettingPage"));
    }

    [Fact]
    public void LevelsShowTheirProgressTurnPagesAndStartTheQuiz() {
        Play(Solved(1, 3));
        Do("click Levels", "wait 1");
        Assert.Equal("3 / 5", Text("Level1Bar"));
        // Three of five solved gives a fill of 3 / 5 = 0.6.
        Assert.Equal(0.6f, Obj("Level1Bar").GetComponent<Image>().fillAmount);
        Assert.Equal("Level2", Text("Level2"));
        Assert.Equal("還差 <color=#FFBC44FF>5</color> 題解鎖", Text("Level3"));
        Assert.Equal("尚未解鎖擴充", Text("Level4"));
        Do("click LevelNext", "wait 1");
        Assert.Equal("○<size=23>●</size>○○", Text("LevelDots"));
        Assert.True(CanPress("LevelPrev"));
        Do("click Level1", "wait 1");
        Assert.True(Shown("Quiz"));
        Assert.Equal("<size=10>NO.4</size>\nバス", Text("Katakana"));
    }

    [Fact]
    public void LevelSeals() {
        Play(Solved(1, 2));
        Do("click Levels", "wait 1", "click Level2", "wait 1");
        Assert.False(Shown("Quiz"));
        Assert.Equal("還差 <color=#FFBC44FF>1</color> 題解鎖", Text("Level2"));
        // Commodity1 at 99 is the unlocked expansion, which changes the fourth level's label to a
        // progress bar.
        Play(Solved(1, 5).Append(("Commodity1", 99)).ToArray());
        Do("click Levels", "wait 1");
        Assert.Equal("解除封印!!", Text("Level1"));
        Assert.False(CanPress("Level1"));
        Assert.Equal("0/5", Text("Level4Bar"));
    }

    [Fact]
    public void RightAnswerIsSolvedAndTheLastOneReturnsHome() {
        Play(Solved(1, 4));
        Quiz(1);
        Assert.Contains("タクシー", Text("Katakana"));
        Do("click Voice");
        Assert.Contains("♪ Vocals/5", output.ToString());
        Do("drag Slide1_1 x");
        Assert.Contains("無法拖曳 Slide1_1", output.ToString());
        Solve();
        Do("click Verify");
        Assert.Equal(1, Pref("第5題"));
        Assert.Equal(1, Pref("Magatama"));
        Assert.Equal("Taxi\n計程車", Text("Good"));
        Do("click Next", "wait 1");
        Assert.False(Shown("Quiz"));
        Assert.True(Shown("LevelPage"));
        Assert.Equal("解除封印!!", Text("Level1"));
    }

    [Fact]
    public void WrongAnswerIsNotSolved() {
        Do("click Start", "wait 1");
        Quiz(1);
        // This picks any position other than the right one: -150 if the answer sits at -250,
        // otherwise -250.
        Do("drag Slide1_1 " + (Right(Slides()[0]) == -250 ? -150 : -250), "click Verify");
        Assert.True(Shown("Wrong"));
        Assert.False(Shown("Good"));
        Assert.Equal(0, Pref("第1題"));
        Assert.Equal(0, Pref("Magatama"));
    }

    [Fact]
    public void QuizItemsHintLockAndInk() {
        Do("click Start", "wait 1");
        Quiz(1);
        Do("click UseKoikoi");
        Assert.Equal("提示：咖啡", Text("InformationTalk"));
        Assert.Equal(9, Pref("Koikoi"));
        _11_PasswordSlide[] slides = Slides();
        // The first slide is dragged after the ink is used, so it ends up locked at 250.
        Do("click UseInk", "drag Slide1_1 250");
        Assert.True(slides[0].isLock);
        Assert.Equal(29, Pref("Fude"));
        // The ink-locked first slide is skipped. Only the remaining slides are moved to their
        // answers.
        foreach (_11_PasswordSlide s in slides.Skip(1)) Do("drag " + s.name + " " + Right(s));
        Do("click UseDaruma", "wait 4");
        Assert.Equal(9, Pref("Daruma"));
        Assert.All(slides, s => Assert.False(s.GetComponent<ScrollRect>().enabled));
        Assert.Equal(1, Pref("第1題"));
        Do("click UseKoikoi", "click Help");
        Assert.Equal(9, Pref("Koikoi"));
        Assert.Contains("驗證", Text("GameTalk"));
    }

    [Fact]
    public void ItemsDoNothingAtZero() {
        Play(("Koikoi", 0), ("Daruma", 0), ("Fude", 0));
        Quiz(1);
        Do("click UseKoikoi", "click UseDaruma", "click UseInk", "wait 4");
        Assert.False(Shown("InformationTalk") || Shown("DarumaFX") || Shown("InkFX"));
        Assert.Equal(0, Pref("Koikoi") + Pref("Daruma") + Pref("Fude"));
    }

    [Fact]
    public void ItemShopSpendsKobanOrTalks() {
        Play(("Koban", 50));
        Do("click Shop", "wait 1", "click Buy30");
        Assert.Equal("20", Text("Koban"));
        Assert.Equal("11", Text("Koikoi"));
        Do("click Buy45");
        Assert.Equal(20, Pref("Koban"));
        Assert.Equal(10, Pref("Daruma"));
        Assert.Equal("小判不夠，買不起達摩哦！", Text("NoMoneyTalk"));
    }

    [Fact]
    public void ExpansionAndFurnitureAreBoughtOnce() {
        Play(("Magatama", 3));
        Do("click Shop", "wait 1", "click Buy1");
        Assert.Equal(0, Pref("Koban"));
        Assert.True(Shown("Thanks"));
        Assert.False(CanPress("Buy1"));
        Do("click Buy2");
        Assert.False(Obj("Door").GetComponent<Animator>().GetBool("Open"));
        Do("wait 1.5");
        Assert.True(Shown("掛軸"));
        Assert.False(CanPress("Buy2"));
        Assert.Equal(2, Pref("Magatama"));
        // Restarting checks that the furniture and expansion purchases were saved, not just shown.
        Program.Start();
        Do("click Start", "wait 1", "click Levels", "wait 1");
        Assert.True(Shown("掛軸"));
        Assert.Equal("0/5", Text("Level4Bar"));
    }

    [Fact]
    public void FurnitureIsRefusedWithoutItsPrerequisiteOrMagatama() {
        Play(("Magatama", 5));
        Do("click Shop", "wait 1", "click Buy4", "click Buy12");
        Assert.Equal(5, Pref("Magatama"));
        Assert.Equal(0, Pref("Commodity4") + Pref("Commodity12"));
        Assert.Equal("勾玉不夠，或是還沒有擁有前一項商品哦！", Text("NoMoneyTalk"));
        Do("click Buy7", "click Buy13");
        Assert.Equal(0, Pref("Magatama"));
        Assert.Equal(0, Pref("Commodity13"));
    }

    [Fact]
    public void InAppPurchasesAreUnpaidUnlessTheStorePays() {
        Do("click Start", "wait 1", "click Shop", "wait 1", "click BuyKoban", "click BuyAdRemove");
        Assert.Contains("購買失敗", output.ToString());
        // Without a completed store purchase, neither koban nor the ad-removal commodity may
        // change.
        Assert.Equal(300, Pref("Koban"));
        Assert.Equal(0, Pref("Commodity0"));
        // This simulates the store paying: 300 + 1500 = 1800 koban.
        UnityPurchasing.CompletePurchase("koban1000");
        Assert.Equal("1800", Text("Koban"));
        Assert.Contains("1500", Text("Reward"));
        UnityPurchasing.CompletePurchase("ads_remove");
        // Each value is either 0 or 99, so the AND is 99 only when both commodities are set.
        Assert.Equal(99, Pref("Commodity0") & Pref("Commodity1"));
        Assert.True(Shown("Thanks"));
    }

    [Fact]
    public void ShopInfoWindowsAndPages() {
        Do("click Start", "wait 1", "click Shop", "wait 1", "click Info4");
        Assert.StartsWith("花札：", Text("Instructions"));
        Do("click InfoClose", "click ShopNext", "wait 1");
        Assert.False(Shown("Instructions"));
        Assert.Equal("○<size=23>●</size>○○", Text("ShopDots"));
        Assert.Equal(-500f, Obj("ShopPages").transform.localPosition.x);
    }

    [Fact]
    public void KobanSaveFillsOverTimeAndIsClaimed() {
        // 181 seconds of play should leave 2 koban in the save.
        Do("click Start", "wait 1", "wait 181");
        Assert.Equal(2, Pref("KobanSave"));
        Assert.Contains("2<size=13>+8</size>", Text("KobanSave"));
        Do("click KobanSave");
        Assert.Equal(310, Pref("Koban"));
        Assert.Contains("10", Text("Reward"));
        Do("wait 180", "click KobanSave");
        Assert.Equal(311, Pref("Koban"));
        // Setting Commodity0 to 99 changes how much the next 180 seconds add: 311 becomes 320.
        PlayerPrefs.SetInt("Commodity0", 99);
        Do("wait 180", "click KobanSave");
        Assert.Equal(320, Pref("Koban"));
    }

    [Fact]
    public void TimeAwayCountsOnFocus() {
        Do("click Start", "wait 1.5");
        // Two absences are checked, 10 minutes and 4 hours. The longer one must yield 60, not a
        // proportional amount.
        foreach (int away in new[] { 600, 4 * 3600 }) {
            DateTime then = DateTime.Now.AddSeconds(-away);
            PlayerPrefs.SetInt("KobanSave", 0);
            PlayerPrefs.SetInt("Second", 180);
            // The time of leaving is stored as separate parts of a past local time, under the keys
            // the game reads.
            foreach ((string key, int value) in new[] { ("year", then.Year), ("week", then.Month), ("day", then.Day), ("hour", then.Hour), ("minute", then.Minute), ("second", then.Second) })
                PlayerPrefs.SetInt(key, value);
            // Regaining focus is what makes the game count the time away.
            Host.Focus(true);
            // With KobanSave reset to 0 and Second at 180, 600 seconds away gives 3 and four hours
            // gives 60.
            Assert.Equal(away == 600 ? 3 : 60, Pref("KobanSave"));
        }
    }

    [Fact]
    public void WordsPageListsFreeWordsAndSolvedQuizWords() {
        Play(Solved(1, 1));
        Do("click Words", "wait 1");
        Assert.Equal("Apple\n蘋果", Text("Word1"));
        Do("click Word1", "wait 1");
        Assert.Contains("♪ Vocals/Free/1", output.ToString());
        Assert.Equal("アップル\nappuru", Text("WordKana"));
        Do("click Next5");
        Assert.Equal("Escalator\n手扶梯", Text("Word1"));
        Do("click FreeSwitch", "click Word1", "wait 1");
        Assert.Equal("Coffee\n咖啡", Text("Word1"));
        Assert.Contains("尚未解鎖", Text("Word2"));
        Assert.Equal("コーヒー\nkoohii", Text("WordKana"));
        // The solved flag is set directly. Leaving and reopening the words page shows whether the
        // list is rebuilt.
        PlayerPrefs.SetInt("第2題", 1);
        Do("click Shop", "wait 1", "click Words", "wait 1");
        Assert.Equal("Milk\n牛奶", Text("Word2"));
    }

    [Fact]
    public void SettingsLanternsToggle() {
        Do("click Start", "wait 1", "click Settings", "wait 1", "click MusicLantern", "click AdLantern", "click PropsLantern");
        Assert.Equal(0, Pref("Music"));
        Assert.Equal(0f, Obj("Music").GetComponent<AudioSource>().volume);
        Assert.Equal("關", Obj("MusicLantern").GetComponent<Image>().sprite.name);
        Assert.Equal(1, Pref("AdmobVideoWaatch"));
        Assert.Equal(1, Pref("Props"));
        PlayerPrefs.SetInt("Commodity0", 99);
        // With Commodity0 at 99, the ad lantern switches back to 0 instead of staying on.
        Do("click AdLantern");
        Assert.Equal(0, Pref("AdmobVideoWaatch"));
    }

    [Fact]
    public void OfficialLinksRewardOnceAndExitQuits() {
        // Facebook is clicked twice, but the reward is paid once: 300 + 50 = 350.
        Do("click Start", "wait 1", "click Shop", "wait 1", "click Facebook", "click Facebook", "click YouTube");
        Assert.Contains("https://www.facebook.com/", output.ToString());
        Assert.Contains("https://www.youtube.com/", output.ToString());
        Assert.Equal(350, Pref("Koban"));
        Assert.True(Shown("Reward"));
        Do("click Settings", "wait 1", "click Exit");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void TouchEffectsAndVoiceCooldown() {
        Do("click Start", "wait 1", "click Shop");
        Assert.Contains(Host.Objects, o => o.name == "Sakura(Clone)" && o.activeSelf);
        Do("wait 1.5");
        Assert.DoesNotContain(Host.Objects, o => o.name == "Sakura(Clone)" && o.activeSelf);
        Do("click Buy30");
        Assert.Contains(Host.Objects, o => o.name == "CoinJump(Clone)");
        _04_MusicControl music = Obj("Music").GetComponent<_04_MusicControl>();
        // The second voice line is played straight after the first, so it falls inside the
        // cooldown and must not be heard.
        music.VocalsPlay("1");
        music.VocalsPlay("2");
        Assert.Equal(0.2f, Obj("Music").GetComponent<AudioSource>().volume);
        Assert.DoesNotContain("♪ Vocals/2", output.ToString());
        // After 1.2 seconds the coin effect is gone and the music volume is back to 0.5.
        Do("wait 1.2");
        Assert.DoesNotContain(Host.Objects, o => o.name == "CoinJump(Clone)");
        Assert.Equal(0.5f, Obj("Music").GetComponent<AudioSource>().volume);
    }
}
