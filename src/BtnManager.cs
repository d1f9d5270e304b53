/*
 * Sends the toolbar buttons to GameManager, which is looked up through the singleton on each call.
 * Each handler first checks the lock for its own bar. system_limiter blocks both bars, top_limiter
 * blocks only Menu and Hint, and bottom_limiter blocks Move, Text, Back and Item.
 */
using UnityEngine;

/// <summary>
/// ツールバーのボタン処理。リミッタが立っている間はそのバーのボタンは何もしない
/// </summary>
public class BtnManager : MonoBehaviour {
    public bool system_limiter; // 全ボタン
    public bool top_limiter;    // 上段バー(メニュー・ヒント)
    public bool bottom_limiter; // 下段バー(移動・テキスト・戻る・アイテム)

    private GameManager game { get { return SingletonMonoBehaviour<GameManager>.Instance; } }
    private bool top_lock { get { return system_limiter || top_limiter; } }
    private bool bottom_lock { get { return system_limiter || bottom_limiter; } }

    /// <summary>
    /// Sets all three flags together, so AllBtnLimiter(false) also clears a top or bottom limiter
    /// that was set on its own.
    /// </summary>
    public void AllBtnLimiter(bool enable) {
        system_limiter = enable;
        top_limiter = enable;
        bottom_limiter = enable;
    }

    public void BtnMenu() {
        if(top_lock) { return; }
        game.MenuShow();
    }

    public void BtnHint() {
        if(top_lock) { return; }
        game.HintMenuShow();
    }

    /// <summary>
    /// "left" "right" "center"
    /// </summary>
    public void BtnMove(string move) {
        if(bottom_lock) { return; }
        game.LocationMove(move);
    }

    /// <summary>
    /// テキスト送り。次の行のタグをTapBtnActionで処理する
    /// </summary>
    public void BtnText() {
        if(bottom_lock) { return; }
        game.TextChange();
        game.TapBtnAction();
    }

    /// <summary>
    /// 戻る。テキストが開いていなければ上画面を一つ戻す
    /// </summary>
    public void BtnBack() {
        if(bottom_lock) { return; }
        // This is read before BackBtnAction runs, so the choice rests on the state before the
        // press. While a text event is showing, the upper screen is not stepped back.
        bool text_open = game.ui.text.now_event != null;
        game.BackBtnAction();
        if(!text_open) { game.UpscreenBack(); }
    }

    public void BtnItem(int item_num) {
        if(bottom_lock) { return; }
        game.ItemSelect(item_num);
    }
}
