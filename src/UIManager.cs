using UnityEngine;

/// <summary>
/// UIを全般的に管理するクラス
/// </summary>
public class UIManager : MonoBehaviour {
    // UI
    public UI_Toolbar tool; // ツールバー
    public UI_Menu menu; // メニュー画面
    public UI_Joint joint; // ジョイントラグ
    public UI_Hint hint; // ヒント
    public UI_Clear clear; // クリア時のUI
    public UI_Text text; // テキスト
    public UI_Character chara; // キャラクター
    public UI_Fade mid_fade; // フェード(ミドル)
    public UI_Fade top_fade; // フェード(トップ)
    public EscapeSystem.HintTextDL text_dl; // 記録用テキスト
    private TextEvent text_event = null; // 処理用テキスト

    /// <summary>
    /// UI初期化
    /// </summary>
    public void InitUI() {
        // Each panel is initialised only when assigned in the Inspector, so a scene may omit any
        // of them.
        if(tool != null) { tool.Init(); }
        if(clear != null) { clear.Init(); }
        if(menu != null) { menu.Init(); }
        if(joint != null) { joint.Init(); }
        if(chara != null) { chara.Init(); }
        // 記録読み込み
        if(hint != null) { hint.Init(); }
    }

    /// <summary>
    /// ブラック画面に設定
    /// </summary>
    public void SetBlackScreen() {
        // The tween object is activated before Init so the instant fade can run on it.
        top_fade.tween.gameObject.SetActive(true);
        // Alpha 1 over a 0.001 second tween makes the top layer fully opaque almost at once.
        top_fade.Init(1.0f);
    }
}
