using System.Collections;
using UnityEngine;

/// <summary>
/// テキスト表示(1文字ずつ送る表示と、一度に出す表示)
/// </summary>
public class UI_Text : MonoBehaviour {
    public UILabel text_labels; // テキストラベル
    public float scroll_time = 0.05f; // 1文字の表示間隔
    public TextEvent now_event { get; set; } // 表示中のテキストイベント
    public bool text_completed { get; set; } // 行の表示が終わったか
    public string text_gimmic { get; set; } // 行のギミックタグ
    private int scroll_id; // 送り中の表示の番号(止めると変わる)

    /// <summary>
    /// 文字送りを止める
    /// </summary>
    public void StopScroll() {
        scroll_id++;
    }

    /// <summary>
    /// text_num行目を1文字ずつ表示する
    /// </summary>
    public IEnumerator TextScrollShow(UILabel label, TextEvent text_event, int text_num) {
        StopScroll();
        int id = scroll_id;
        string text = SetLine(text_event, text_num);
        text_completed = false;
        label.text = string.Empty;
        for(int i = 0; i < text.Length; i++) {
            label.text += text[i];
            yield return new WaitForSeconds(scroll_time);
            if(id != scroll_id) { yield break; }
        }
        text_completed = true;
    }

    /// <summary>
    /// text_num行目を一度に表示する
    /// </summary>
    public void TextSkipShow(UILabel label, TextEvent text_event, int text_num) {
        StopScroll();
        label.text = SetLine(text_event, text_num);
        text_completed = true;
    }

    // 行のギミックタグ(targetが"gimmic")を記録して本文を返す
    private string SetLine(TextEvent text_event, int text_num) {
        TextParameter line = text_event.parameters[text_num];
        text_gimmic = string.Empty;
        if(line.tags != null) {
            foreach(TextTag tag in line.tags) {
                if(tag.target == "gimmic") { text_gimmic = tag.tag_code; }
            }
        }
        return line.text;
    }
}
