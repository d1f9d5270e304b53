/*
 * Holds a row of inputs, each cycling through input_max values, and shows each value as a sprite,
 * colour, position or rotation according to mode. ToggleInput steps one input or handles the check
 * and reset codes. ToggleCheck joins the values into a digit string, compares it with answer_text
 * and fires the clear or faild event. Manager06 calls ToggleInput on each tap and ToggleCheck
 * after a delay.
 */
using UnityEngine;
using UnityEngine.Events;

public class St06_Input_02 : MonoBehaviour
{
    [SerializeField]
    private Mode mode;

    [SerializeField]
    private GameObject[] input_objs      = null;
    [SerializeField]
    private SpriteController[] change_sprt     = null;
    [SerializeField]
    private Vector3[] change_transform   = null;
    [SerializeField]
    private Color[] change_color         = null;

    public string answer_text;
    public int input_max;
    public bool autocheck;

    private bool clear_flg   = false;
    [SerializeField]
    private UnityEvent clear;
    [SerializeField]
    private UnityEvent faild;
    /// <summary>
    /// One value per entry of input_objs, sized in Start, each kept between 0 and input_max - 1.
    /// </summary>
    public int[] input_num { get; set; }

    public enum Mode
    {
        Sprite, Color, Position, Rotation
    }

    private void Start()
    {
        input_num = new int[input_objs.Length];
    }

    public void ToggleInput(int num)
    {
        // 100 and 101 are control codes rather than input indices: 100 runs the check and 101
        // resets.
        if (num == 100)
        {
            ToggleCheck();
            return;
        }
        if (num == 101)
        {
            TenkeyReset();
            return;
        }

        // 入力値をカウント
        if(input_num[num] == input_max -1) {
            // Values wrap around: with input_max 4 the sequence is 0,1,2,3,0.
            input_num[num] = 0;
        } else {
            input_num[num]++;
        }

        // 要素に変更
        ToggleElement(num);

        // 自動入力
        if(autocheck){
            ToggleCheck();
        }
    }

    private void ToggleElement(int num)
    {
        // The value indexes change_color or change_transform directly, so in Color, Position and
        // Rotation modes those arrays need input_max entries.
        if (mode == Mode.Sprite)
        {
            SpriteController sprt = input_objs[num].GetComponent<SpriteController>();
            sprt.ChangeNum(input_num[num]);
        }
        else if (mode == Mode.Color)
        {
            SpriteRenderer sprt = input_objs[num].GetComponent<SpriteRenderer>();
            sprt.color = change_color[input_num[num]];
        }
        else if (mode == Mode.Position)
        {
            Transform tr = input_objs[num].transform;
            tr.localPosition = change_transform[input_num[num]];
        }
        else if (mode == Mode.Rotation)
        {
            Transform tr = input_objs[num].transform;
            tr.localEulerAngles = change_transform[input_num[num]];
        }
    }

    public void TenkeyReset()
    {
        // Every value goes back to 0 and each object shows its 0 state.
        for (int count = 0; count < input_num.Length; count++)
        {
            input_num[count] = 0;
        }
        for (int count = 0; count < input_objs.Length; count++)
        {
            if (mode == Mode.Sprite)
            {
                input_objs[count].GetComponent<SpriteController>().ChangeNum(0);
            }
            else if (mode == Mode.Color)
            {
                input_objs[count].GetComponent<SpriteRenderer>().color = change_color[0];
            }
            else if (mode == Mode.Position)
            {
                input_objs[count].transform.localPosition = change_transform[0];
            }
            else if (mode == Mode.Rotation)
            {
                input_objs[count].transform.localEulerAngles = change_transform[0];
            }
        }
    }

    // 数字列を解答列と比較
    public void ToggleCheck()
    {
        string text_answer = string.Empty;

        // After one success clear_flg blocks every later check, so clear fires only once.
        if(clear_flg) {
            return;
        }

        // Example: values 1,0,3 join to "103"; a value of 10 or more would add two characters.
        for (int count = 0; count < input_num.Length; count++)
        {
            text_answer += input_num[count];
        }

        // クリア時はColliderを無効化して、入力を受け付けないようにする。
        if(text_answer == answer_text){
            for(int i = 0; i < input_objs.Length; i++) {
                // Objects without a Collider are skipped.
                if(input_objs[i].GetComponent<Collider>() != null) {
                    input_objs[i].GetComponent<Collider>().enabled = false;
                }
            }
            clear.Invoke();
            clear_flg = true;
        } else {
            faild.Invoke();
        }
    }
}
