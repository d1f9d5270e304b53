/*
 * Keeps the inventory boxes in step with their sprites: box_state[i] and item_sprite[i].spriteName
 * always change together, and an empty string marks an empty box. InitItem must run first, because
 * it sizes box_state from item_sprite. The other methods then edit the boxes and the current
 * selection in item_state.
 */
using UnityEngine;

/// <summary>
/// アイテム欄の管理。box_state[i]はi番目の箱のアイテム名、item_stateは選択中のアイテム名
/// (同じ箱をもう一度タップすると"_up"が付き、GameManager.ItemSelectが拡大表示する)
/// </summary>
public class ItemManager : MonoBehaviour {
    public UISprite[] item_sprite; // 箱のスプライト(スプライト名がアイテム名)
    public ItemSetting item_setting; // アイテムの説明
    public string[] box_state { get; private set; }
    public string item_state { get; private set; }

    /// <summary>
    /// 全ての箱を空にする
    /// </summary>
    public void InitItem() {
        box_state = new string[item_sprite.Length];
        for(int i = 0; i < box_state.Length; i++) {
            box_state[i] = string.Empty;
            item_sprite[i].spriteName = string.Empty;
        }
        item_state = string.Empty;
    }

    /// <summary>
    /// 最初の空き箱にアイテムを入れる(useは取得演出の有無で、音はGameManager.ItemGetが鳴らす)
    /// </summary>
    public void ItemEnable(string item_name, bool use) {
        // When every box is full, the item is not stored anywhere. A name that is already held
        // still goes into another box.
        for(int i = 0; i < box_state.Length; i++) {
            if(box_state[i] == string.Empty) {
                box_state[i] = item_name;
                item_sprite[i].spriteName = item_name;
                return;
            }
        }
    }

    /// <summary>
    /// アイテムを箱と選択から外す
    /// </summary>
    public void ItemDisable(string item_name) {
        // Clears every box holding the name, not only the first one.
        for(int i = 0; i < box_state.Length; i++) {
            if(box_state[i] == item_name) {
                box_state[i] = string.Empty;
                item_sprite[i].spriteName = string.Empty;
            }
        }
        // Contains also matches the enlarged form, so removing key clears a selection of key_up,
        // as well as any selected name that contains key.
        if(item_state.Contains(item_name)) { item_state = string.Empty; }
    }

    public bool ItemHaving(string item_name) {
        return System.Array.IndexOf(box_state, item_name) >= 0;
    }

    /// <summary>
    /// 箱のタップ:空なら選択をstateに戻し、未選択なら選択、選択中なら"_up"(拡大)にする
    /// </summary>
    public void ChangeItemState(int num, string state) {
        // Example with box 0 holding key and nothing selected: the first tap gives key, the second
        // gives key_up, and the third gives key again, because key_up differs from key.
        if(box_state[num] == string.Empty) {
            item_state = state;
        } else if(item_state == box_state[num]) {
            item_state = box_state[num] + "_up";
        } else {
            item_state = box_state[num];
        }
    }

    /// <summary>
    /// 箱がタップを受け付けるかどうか
    /// </summary>
    public void ItemBtnActive(bool enable) {
        for(int i = 0; i < item_sprite.Length; i++) {
            item_sprite[i].GetComponent<Collider2D>().enabled = enable;
        }
    }
}
