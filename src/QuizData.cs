using UnityEngine;

public class QuizData : MonoBehaviour {
    // 題目：每題 8 筆 —— 英文、片假名(題目)、中文意思、答案(大寫字母)、第1~3框的字母數、換行的框(0 不換行)
    public string[] Japanglish = {
        // 第一關 1~5
        "Coffee", "コーヒー", "咖啡", "COFFEE", "6", "0", "0", "0",
        "Milk", "ミルク", "牛奶", "MILK", "4", "0", "0", "0",
        "Camera", "カメラ", "相機", "CAMERA", "6", "0", "0", "0",
        "Bus", "バス", "公車", "BUS", "3", "0", "0", "0",
        "Taxi", "タクシー", "計程車", "TAXI", "4", "0", "0", "0",
        // 第二關 6~10
        "Ice cream", "アイスクリーム", "冰淇淋", "ICECREAM", "3", "5", "0", "0",
        "Hot dog", "ホットドッグ", "熱狗", "HOTDOG", "3", "3", "0", "0",
        "Smart phone", "スマートフォン", "智慧型手機", "SMARTPHONE", "5", "5", "0", "0",
        "Personal computer", "パソコン", "個人電腦", "PERSONALCOMPUTER", "8", "8", "0", "1",
        "Sandwich", "サンドイッチ", "三明治", "SANDWICH", "8", "0", "0", "0",
        // 第三關 11~15
        "Orange juice", "オレンジジュース", "柳橙汁", "ORANGEJUICE", "6", "5", "0", "0",
        "Remote control", "リモコン", "遙控器", "REMOTECONTROL", "6", "7", "0", "1",
        "Salary man", "サラリーマン", "上班族", "SALARYMAN", "6", "3", "0", "0",
        "Iced coffee", "アイスコーヒー", "冰咖啡", "ICEDCOFFEE", "4", "6", "0", "0",
        "Fried potato", "フライドポテト", "薯條", "FRIEDPOTATO", "5", "6", "0", "0",
        // 擴充關卡 16~20
        "Mask", "マスク", "口罩", "MASK", "4", "0", "0", "0",
        "Beer", "ビール", "啤酒", "BEER", "4", "0", "0", "0",
        "Cheese cake", "チーズケーキ", "起司蛋糕", "CHEESECAKE", "6", "4", "0", "0",
        "Rock and roll", "ロックンロール", "搖滾樂", "ROCKANDROLL", "4", "3", "4", "1",
        "Merry go round", "メリーゴーランド", "旋轉木馬", "MERRYGOROUND", "5", "2", "5", "1",
    };

    // 題目的羅馬音，每題 1 筆
    public string[] Romaji = {
        "koohii", "miruku", "kamera", "basu", "takushii",
        "aisukuriimu", "hottodoggu", "sumaatofon", "pasokon", "sandoicchi",
        "orenjijuusu", "rimokon", "sarariiman", "aisukoohii", "furaidopoteto",
        "masuku", "biiru", "chiizukeeki", "rokkunrooru", "meriigoorando",
    };

    // 自由練習單字：每個單字 2 筆（英文、中文意思），10 頁 × 5 個
    public string[] ABCD = {
        "Apple", "蘋果", "Banana", "香蕉", "Lemon", "檸檬", "Tomato", "番茄", "Melon", "哈密瓜",
        "Cake", "蛋糕", "Juice", "果汁", "Butter", "奶油", "Chocolate", "巧克力", "Pizza", "披薩",
        "Salad", "沙拉", "Steak", "牛排", "Soup", "湯", "Tea", "茶", "Wine", "葡萄酒",
        "Hotel", "飯店", "Restaurant", "餐廳", "Bed", "床", "Table", "桌子", "Sofa", "沙發",
        "Door", "門", "Window", "窗戶", "Toilet", "廁所", "Shower", "淋浴", "Elevator", "電梯",
        "Escalator", "手扶梯", "Ticket", "票", "Guide", "導遊", "Map", "地圖", "Bag", "包包",
        "Shirt", "襯衫", "Skirt", "裙子", "Necktie", "領帶", "Pen", "筆", "Note", "筆記本",
        "Test", "考試", "Sport", "運動", "Tennis", "網球", "Golf", "高爾夫", "Piano", "鋼琴",
        "Guitar", "吉他", "Music", "音樂", "Movie", "電影", "News", "新聞", "Radio", "收音機",
        "Mail", "電子郵件", "Internet", "網路", "Password", "密碼", "Game", "遊戲", "Pet", "寵物",
    };

    // 自由練習單字的片假名、羅馬音，順序同上
    public string[] EFGH = {
        "アップル", "appuru", "バナナ", "banana", "レモン", "remon", "トマト", "tomato", "メロン", "meron",
        "ケーキ", "keeki", "ジュース", "juusu", "バター", "bataa", "チョコレート", "chokoreeto", "ピザ", "piza",
        "サラダ", "sarada", "ステーキ", "suteeki", "スープ", "suupu", "ティー", "tii", "ワイン", "wain",
        "ホテル", "hoteru", "レストラン", "resutoran", "ベッド", "beddo", "テーブル", "teeburu", "ソファー", "sofaa",
        "ドア", "doa", "ウインドウ", "uindou", "トイレ", "toire", "シャワー", "shawaa", "エレベーター", "erebeetaa",
        "エスカレーター", "esukareetaa", "チケット", "chiketto", "ガイド", "gaido", "マップ", "mappu", "バッグ", "baggu",
        "シャツ", "shatsu", "スカート", "sukaato", "ネクタイ", "nekutai", "ペン", "pen", "ノート", "nooto",
        "テスト", "tesuto", "スポーツ", "supootsu", "テニス", "tenisu", "ゴルフ", "gorufu", "ピアノ", "piano",
        "ギター", "gitaa", "ミュージック", "myuujikku", "ムービー", "muubii", "ニュース", "nyuusu", "ラジオ", "rajio",
        "メール", "meeru", "インターネット", "intaanetto", "パスワード", "pasuwaado", "ゲーム", "geemu", "ペット", "petto",
    };
}
