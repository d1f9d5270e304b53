/*
 * Controls which toolbar parts are visible: the move buttons depend on the room and the mode, and
 * the text-advance and back buttons depend on the action. Init hides the text and name frames,
 * shows the move group and hides both action buttons.
 */
using UnityEngine;

/// <summary>
/// ツールバー(上段:メニュー・ヒント、下段:移動/アクションボタン・アイテム・テキスト枠)
/// </summary>
public class UI_Toolbar : MonoBehaviour {
    public GameObject obj;
    public Top top;
    public Bottom bottom;
    public Move move;

    [System.Serializable]
    public class Top {
        public GameObject obj; // 上段バー
    }

    [System.Serializable]
    public class Bottom {
        public GameObject obj; // 下段バー
        public GameObject text_frame; // テキスト枠
        public GameObject chara_frame; // 名前枠
        public GameObject btn_tap; // テキスト送りボタン
        public GameObject btn_back; // 戻るボタン
    }

    [System.Serializable]
    public class Move {
        public GameObject obj;
        public GameObject btn_left;
        public GameObject btn_right;
        public GameObject btn_center;
    }

    /// <summary>
    /// ツールバー初期化
    /// </summary>
    public void Init() {
        bottom.text_frame.SetActive(false);
        bottom.chara_frame.SetActive(false);
        ChangeBtnMode("move");
        ChangeBtnAction("all");
    }

    /// <summary>
    /// 画面番号から移動できる方向のボタンだけを表示(GameManager.LocationMove と同じ条件)
    /// </summary>
    public void ChangeBtnMove(int screen_num) {
        // Room 1 shows right and center, room 2 shows only left, rooms 3 to 7 show only center,
        // and any other number shows none.
        move.btn_left.SetActive(screen_num == 2);
        move.btn_right.SetActive(screen_num == 1);
        move.btn_center.SetActive(screen_num == 1 || (screen_num >= 3 && screen_num <= 7));
    }

    /// <summary>
    /// "move"で移動ボタンを表示、"action"で隠してアクションボタン(ChangeBtnAction)だけにする
    /// </summary>
    public void ChangeBtnMode(string mode) {
        // Any string other than move, including action, hides the whole move group.
        move.obj.SetActive(mode == "move");
    }

    /// <summary>
    /// "tap"でテキスト送り、"back"で戻るボタンを表示、"all"でどちらも非表示
    /// </summary>
    public void ChangeBtnAction(string action) {
        // Any string other than tap or back hides both buttons, as all does.
        bottom.btn_tap.SetActive(action == "tap");
        bottom.btn_back.SetActive(action == "back");
    }
}
