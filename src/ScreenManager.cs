/*
 * Tracks the shown room in now_screen. InitScreen hides every room and sets -1, and ScreenMove
 * activates only the matching index. An index outside the array hides all rooms but is still
 * stored.
 */
using UnityEngine;

/// <summary>
/// 部屋(スクリーン)の管理。表示するのは常に一部屋だけ
/// </summary>
public class ScreenManager : MonoBehaviour {
    public GameObject blocker; // ブロッカー
    public GameObject[] screens; // 部屋
    public GameObject sc01_osen;
    public GameObject sc04_door;
    public GameObject[] sc04_fortunereller;
    public int now_screen { get; private set; }

    public void InitScreen() {
        now_screen = -1;
        for(int i = 0; i < screens.Length; i++) {
            screens[i].SetActive(false);
        }
    }

    /// <summary>
    /// num番の部屋だけを表示
    /// </summary>
    public void ScreenMove(int num) {
        for(int i = 0; i < screens.Length; i++) {
            screens[i].SetActive(i == num);
        }
        now_screen = num;
    }
}
