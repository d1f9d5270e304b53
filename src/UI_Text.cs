/*
 * Shows one line of a TextEvent either letter by letter or all at once, and records that line's
 * gimmic tag in text_gimmic. TextScrollShow only builds the scroll enumerator and returns it.
 * StopScroll stops it through GameManager, so the enumerator must be started on GameManager for
 * StopScroll to halt it. text_completed is false while letters are still being added, and true
 * once a line has been fully shown or cut short.
 */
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
    private IEnumerator scroll; // 送り中の表示

    /// <summary>
    /// 文字送りを止める(送りを待っているTextRunも止まる)。止めた行は表示済みとする
    /// </summary>
    public void StopScroll() {
        if(scroll != null) { SingletonMonoBehaviour<GameManager>.Instance.StopCoroutine(scroll); }
        scroll = null;
        text_completed = true;
    }

    /// <summary>
    /// text_num行目を1文字ずつ表示する(GameManagerのコルーチンとして動く)
    /// </summary>
    public IEnumerator TextScrollShow(UILabel label, TextEvent text_event, int text_num) {
        StopScroll();
        // SetLine is evaluated here, so text_gimmic is updated before any letter appears.
        scroll = Scroll(label, SetLine(text_event, text_num));
        return scroll;
    }

    private IEnumerator Scroll(UILabel label, string text) {
        text_completed = false;
        label.text = string.Empty;
        for(int i = 0; i < text.Length; i++) {
            // With scroll_time at 0.05, a 20-letter line takes about one second.
            label.text += text[i];
            yield return new WaitForSeconds(scroll_time);
        }
        text_completed = true;
    }

    /// <summary>
    /// text_num行目を一度に表示する
    /// </summary>
    public void TextSkipShow(UILabel label, TextEvent text_event, int text_num) {
        StopScroll();
        label.text = SetLine(text_event, text_num);
    }

    // 行のギミックタグ(targetが"gimmic")を記録して本文を返す
    private string SetLine(TextEvent text_event, int text_num) {
        TextParameter line = text_event.parameters[text_num];
        text_gimmic = string.Empty;
        if(line.tags != null) {
            foreach(TextTag tag in line.tags) {
                // When several tags target gimmic, the last one wins. A line without tags leaves
                // text_gimmic empty.
                if(tag.target == "gimmic") { text_gimmic = tag.tag_code; }
            }
        }
        return line.text;
    }
}
