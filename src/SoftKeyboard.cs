/*
 * Builds typed text in a label and checks it against a list of accepted answers, then fires the
 * clear or failure event. InitInput shows placeholder text, and the next TextInput clears it
 * first. TextCheck stops at the first match.
 */
using UnityEngine;
using UnityEngine.Events;

public class SoftKeyboard : MonoBehaviour
{
    public UILabel input_label;
    public string init_text;
    public bool reset_flg;

    public string[] answer_text;
    private bool init_flg;

    [SerializeField] UnityEvent clear = null;
    [SerializeField] UnityEvent faild = null;

    public void InitInput()
    {
        init_flg = true;
        input_label.text = init_text;
    }

    public void TextInput(string text)
    {
        AudioController.Play("comm_input_01");
        // Trailing newlines, spaces and full-width spaces are removed, so "A\n" adds "A".
        string temp = text.TrimEnd('\n', ' ', '　');
        if (init_flg)
        {
            init_flg = false;
            input_label.text = string.Empty;
        }

        input_label.text += temp;
    }

    // 文字完成チェック
    public void TextCheck()
    {
        for(int i=0;i<answer_text.Length;i++)
        {
            if(input_label.text == answer_text[i] && clear != null)
            {
                clear.Invoke();
                return;
            }
        }

        // 不正解が設定されていたら動かす
        if (faild != null)
        {
            faild.Invoke();
            // Resets the input only after a failure, and only when a failure event is set.
            if(reset_flg)
            {
                InitInput();
            }
        }
    }
}
