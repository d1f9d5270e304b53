/*
 * Sets the SpriteRenderer's sprite to an entry of the sprites list by index and records that
 * index. now_num reads 0 until ChangeNum is first called, whichever sprite is showing at that
 * point.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 番号でスプライトを切り替える(錠のダイヤル、数字、表情など)
/// </summary>
public class SpriteController : MonoBehaviour {
    public List<Sprite> sprites = new List<Sprite>(); // 切り替えるスプライト
    private int now_num; // 表示中の番号

    /// <summary>
    /// num番目のスプライトを表示し、番号を記録する
    /// </summary>
    public void ChangeNum(int num) {
        now_num = num;
        GetComponent<SpriteRenderer>().sprite = sprites[num];
    }

    public int GetNowSpriteNum() {
        return now_num;
    }
}
