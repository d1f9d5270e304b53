/*
 * Shows the stage's last digit as a sprite and turns the menu object on or off.
 */
using UnityEngine;

public class UI_Menu : MonoBehaviour {
    public GameObject obj;
    public GameObject close;
    public UISprite st_num_01;

    public void Init() {
        // The modulo keeps a single digit, so stage 17 gives "stage_num_07".
        int sub_stage_num = SingletonMonoBehaviour<GameManager>.Instance.stage_num % 10;
        st_num_01.spriteName = "stage_num_0" + sub_stage_num;
    }

    /// <summary>
    /// メニュー画面のオン/オフを切り替える
    /// </summary>
    /// <param name="enable"></param>
    public void MenuChange(bool enable) {
        obj.SetActive(enable);
    }
}
