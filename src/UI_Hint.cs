/*
 * Keeps three hint texts and shows one label per tab. SetHintText takes the answer second but
 * stores it third, which matches the label order hint, hint2, answer. HintLabelMolding copies the
 * texts into the labels and then yields one frame.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ヒント画面。タブ0:ヒント1、1:ヒント2、2:答え
/// </summary>
public class UI_Hint : MonoBehaviour {
    public GameObject obj;
    public UILabel[] hint_labels; // ヒント1、ヒント2、答えのラベル
    public bool[] OnceMolding { get; private set; } // ラベル整形済みか
    private string[] hint_texts = new string[3];

    public void Init() {
        obj.SetActive(false);
        OnceMolding = new bool[1];
        TabChange(0);
    }

    public void SetHintText(string hint, string answer, string hint2) {
        hint_texts = new string[] { hint, hint2, answer };
    }

    /// <summary>
    /// 受け取ったテキストをラベルに入れる
    /// </summary>
    public IEnumerator HintLabelMolding() {
        for(int i = 0; i < hint_labels.Length; i++) {
            // hint_labels must hold no more than three labels, because hint_texts always has
            // exactly three entries.
            hint_labels[i].text = hint_texts[i];
        }
        yield return null;
    }

    public void TabChange(int tab_num) {
        for(int i = 0; i < hint_labels.Length; i++) {
            hint_labels[i].gameObject.SetActive(i == tab_num);
        }
    }
}
