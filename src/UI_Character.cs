/*
 * Shows, hides and re-faces character sprites on a dialogue screen, picking entries from the
 * setting list by their tag. Init records the positions of the three slot sprites, and
 * CharacterShow relies on those stored values: it moves a character's own object to a slot's x,
 * turns it on and writes the slot name into now_position. CharacterHide later reads now_position
 * to switch off whoever sits in a slot. The name and colour lookups return the first matching
 * entry, or a default when none matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Character : MonoBehaviour {
    public UI2DSprite chara_left;
    public UI2DSprite chara_right;
    public UI2DSprite chara_center;
    public GameObject name_frame;
    public UILabel name_labels;
    public UI_SpriteController name_text;

    public List<Character> setting;

    /// <summary>
    /// Slot positions are copied once by Init; until Init runs they stay zero vectors, so a shown
    /// character would land at x = 0.
    /// </summary>
    private Vector3 pos_left;
    private Vector3 pos_right;
    private Vector3 pos_center;

    /// <summary>
    /// キャラクター管理UIの初期化
    /// </summary>
    public void Init() {
        // 各座標の保存
        pos_left = chara_left.transform.localPosition;
        pos_right = chara_right.transform.localPosition;
        pos_center = chara_center.transform.localPosition;
    }

    /// <summary>
    /// キャラクターを表示
    /// </summary>
    /// <param name="tag_name"></param>
    /// <param name="situation"></param>
    public void CharacterShow(SelectCharacter tag_name, string situation) {
        // Only a recognised situation string breaks out of the loop; any other string matches no
        // branch, so the loop runs to the end and nothing changes.
        for(int i = 0; i < setting.Count; i++) {
            if(setting[i].tag == tag_name) {
                if(situation == "None") {
                    // Passing null makes CharacterSpot return at once, so "None" changes no sprite
                    // at all.
                    CharacterSpot(null);
                    break;
                } else if(situation == "TextOnly") {
                    // TextOnly leaves every character object exactly as it is.
                    break;
                } else if(situation == "Left") {
                    if(setting[i].chara_obj != null) {
                        Vector3 pos = setting[i].chara_obj.transform.localPosition;
                        // Only x comes from the slot, so the character keeps its own height and
                        // depth; a slot at x = -300 and a character at (0, 50, 0) gives (-300, 50,
                        // 0).
                        Vector3 vec = new Vector3(pos_left.x, pos.y, pos.z);
                        setting[i].chara_obj.transform.localPosition = vec;
                        setting[i].chara_obj.SetActive(true);
                        // This lowercase slot name is the exact string CharacterHide compares
                        // against.
                        setting[i].now_position = "left";
                        CharacterSpot(setting[i].chara_obj.GetComponent<UI2DSprite>());
                    }
                    break;
                } else if(situation == "Right") {
                    if(setting[i].chara_obj != null) {
                        Vector3 pos = setting[i].chara_obj.transform.localPosition;
                        Vector3 vec = new Vector3(pos_right.x, pos.y, pos.z);
                        setting[i].chara_obj.transform.localPosition = vec;
                        setting[i].chara_obj.SetActive(true);
                        setting[i].now_position = "right";
                        CharacterSpot(setting[i].chara_obj.GetComponent<UI2DSprite>());
                    }
                    break;
                } else if(situation == "Center") {
                    if(setting[i].chara_obj != null) {
                        Vector3 pos = setting[i].chara_obj.transform.localPosition;
                        Vector3 vec = new Vector3(pos_center.x, pos.y, pos.z);
                        setting[i].chara_obj.transform.localPosition = vec;
                        setting[i].chara_obj.SetActive(true);
                        setting[i].now_position = "center";
                        CharacterSpot(setting[i].chara_obj.GetComponent<UI2DSprite>());
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// キャラクター画像非表示
    /// </summary>
    /// <param name="tag_name"></param>
    public void CharacterHide(string tag_name) {
        // The three checks are separate ifs, so "all" runs every loop while a single slot name
        // runs one; any other string hides nothing.
        if(tag_name == "all" || tag_name == "left") {
            for(int i = 0; i < setting.Count; i++) {
                // now_position is not cleared on hiding, so the same entries match again on the
                // next hide until CharacterShow moves them.
                if(setting[i].now_position == "left") {
                    setting[i].chara_obj.SetActive(false);
                }
            }
        }
        if(tag_name == "all" || tag_name == "right") {
            for(int i = 0; i < setting.Count; i++) {
                if(setting[i].now_position == "right") {
                    setting[i].chara_obj.SetActive(false);
                }
            }
        }
        if(tag_name == "all" || tag_name == "center") {
            for(int i = 0; i < setting.Count; i++) {
                if(setting[i].now_position == "center") {
                    setting[i].chara_obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// キャラクターにスポットライト
    /// </summary>
    /// <param name="chara_sprt">キャラクター画像</param>
    public void CharacterSpot(UI2DSprite chara_sprt = null) {
        // Null stands for "no character to highlight" and is accepted quietly.
        if(chara_sprt == null) { return; }
        // The tint is only ever set to white here; no other sprite is changed by this call.
        chara_sprt.color = Color.white;
    }

    /// <summary>
    /// キャラクターの表情を差し替える(SpriteController経由)
    /// </summary>
    /// <param name="tag_name">キャラクタータグ</param>
    /// <param name="face_sprite">表情画像</param>
    public void CharacterFace(SelectCharacter tag_name, Sprite face_sprite) {
        // Every entry with this tag gets the new face, not only the first one.
        for(int i = 0; i < setting.Count; i++) {
            if(setting[i].tag == tag_name) {
                setting[i].chara_face.sprite2D = face_sprite;
            }
        }
    }

    /// <summary>
    /// キャラクター名を取得(SpriteController経由)
    /// </summary>
    /// <param name="tag_name">キャラクタータグ</param>
    public string CharacterName(SelectCharacter tag_name) {
        // The first entry with the tag wins; with no match the result is an empty string.
        for(int i = 0; i < setting.Count; i++) {
            if(setting[i].tag == tag_name) {
                return setting[i].name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// キャラクター別の名前枠の色を取得(SpriteController経由)
    /// </summary>
    /// <param name="tag_name">キャラクタータグ</param>
    public Color GetCharacterColor(SelectCharacter tag_name) {
        for(int i = 0; i < setting.Count; i++) {
            if(setting[i].tag == tag_name) {
                return setting[i].chara_color;
            }
        }
        // White is the fallback when no entry carries the tag.
        return Color.white;
    }

    /// <summary>
    /// キャラクターの情報
    /// </summary>
    [System.Serializable]
    public class Character 
    {
        public string name; // キャラクター名
        /// <summary>
        /// Filled in at runtime by CharacterShow, so it is kept out of the Inspector.
        /// </summary>
        [HideInInspector]
        public string now_position; // 現在位置
        public GameObject chara_obj; // キャラクター画像
        public UI2DSprite chara_face; // キャラクターフェイス
        public Color chara_color; // キャラクター別のトークボックスの設定色
        public SelectCharacter tag; // キャラクタータグ
    }
}
