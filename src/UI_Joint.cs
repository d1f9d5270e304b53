/*
 * Shows the last digit of the stage number, so stage 23 uses sprite "stage_num_03".
 */
using UnityEngine;

public class UI_Joint : MonoBehaviour {
    public GameObject obj;
    public UISprite st_num_01;

    public void Init() {
        int sub_stage_num = SingletonMonoBehaviour<GameManager>.Instance.stage_num % 10;
        st_num_01.spriteName = "stage_num_0" + sub_stage_num;
    }
}
