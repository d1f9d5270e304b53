/*
 * Manages close-up "up screens" by moving objects rather than toggling them. A shown screen is
 * placed at this manager's x and y, and a hidden one returns to the position saved when it was
 * registered. InitUpscreen must run first: it resets the state and registers the child objects.
 * up_data works as a stack of screen names. Show pushes a name, Change replaces the top, Back pops
 * and restores the previous screen, and Close empties it all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpscreenManager : MonoBehaviour {
    public GameObject blocker; // ブロッカーのオブジェクト
    public GameObject limiter; // リミッターのオブジェクト
    public GameObject[] sc00_faucet_open;
    public GameObject[] sc00_handle_open;
    public GameObject[] sc01_garbage_open;
    public GameObject[] sc01_cabinet_lock;
    public GameObject sc01_flog;
    public GameObject sc01_flog_face;
    public GameObject[] sc01_flog_bubble;
    public GameObject sc01_flog_awake;
    public GameObject[] sc01_kaeru;
    public GameObject sc04_door_lock;
    public GameObject[] sc04_wall_sign;
    public GameObject[] sc05_drawer_open;
    public GameObject[] sc07_drawer_open;
    /// <summary>
    /// After Show or Change, the last item equals now_up.
    /// </summary>
    public List<string> up_data { get; private set; } // 開かれている上画面の名前
    public string now_up { get; private set; }        // 現在の上画面の名前
    public string prev_up { get; private set; }       // 以前の上画面の名前
    /// <summary>
    /// objects[i] and positions[i] belong together by index; UpscreenSet appends to both at the
    /// same time to keep them aligned.
    /// </summary>
    public List<GameObject> objects = new List<GameObject>();  // 上画面の配列
    public List<Vector3> positions = new List<Vector3>();       // 上画面の初期座標

    /// <summary>
    /// 上画面の初期化
    /// </summary>
    public void InitUpscreen() {
        now_up = String.Empty;
        prev_up = String.Empty;
        up_data = new List<string>();
        UpscreenSet();
    }

    /// <summary>
    /// 上画面を表示する
    /// </summary>
    /// <param name="upscreen_name"></param>
    public void Show(string upscreen_name) {
        // For the first screen there is nothing to hide, and prev_up stays empty.
        if(now_up == String.Empty) {
            UpscreenEnable(upscreen_name);
            up_data.Add(upscreen_name);
            now_up = upscreen_name;
        } else {
            UpscreenDisable(now_up);
            UpscreenEnable(upscreen_name);
            up_data.Add(upscreen_name);
            prev_up = now_up;
            now_up = upscreen_name;
        }
    }

    /// <summary>
    /// 上画面を切り替える
    /// </summary>
    /// <param name="upscreen_name"></param>
    public void Change(string upscreen_name) {
        UpscreenDisable(now_up);
        UpscreenEnable(upscreen_name);
        // Change replaces rather than pushes, and prev_up is left alone; with stack [A, B],
        // Change(C) gives [A, C] and Back then returns to A.
        up_data[up_data.Count - 1] = upscreen_name;
        now_up = upscreen_name;
    }

    /// <summary>
    /// 上画面を戻す
    /// </summary>
    public void Back() {
        UpscreenDisable(now_up);
        UpscreenEnable(prev_up);
        up_data.RemoveAt(up_data.Count - 1);
        now_up = prev_up;
        // After the pop the new previous screen is the second item from the top: [A, B, C] gives
        // [A, B], now B, prev A, while [A, B] gives [A], now A, prev empty.
        if(up_data.Count > 1) {
            prev_up = up_data[up_data.Count - 2];
        } else {
            prev_up = String.Empty;
        }
    }

    /// <summary>
    /// 上画面を閉じる
    /// </summary>
    public void Close() {
        UpscreenDisable(now_up);
        up_data.Clear();
        now_up = String.Empty;
        prev_up = String.Empty;
    }

    /// <summary>
    /// 上画面表示(Show時に使用)
    /// </summary>
    /// <param name="screen_name">名前</param>
    private void UpscreenEnable(string screen_name) {
        // The manager's local x and y are written into the screen's world position, and the screen
        // keeps its own z.
        float x_pos = this.gameObject.transform.localPosition.x;
        float y_pos = this.gameObject.transform.localPosition.y;
        for(int i = 0; i < objects.Count; i++) {
            // Screens are matched by GameObject name, so a name with no matching object moves
            // nothing.
            if(screen_name == objects[i].transform.name) {
                float z_pos = objects[i].transform.position.z;
                objects[i].transform.position = new Vector3(x_pos, y_pos, z_pos);
                break;
            }
        }
    }

    /// <summary>
    /// 上画面非表示(Close時に使用)
    /// </summary>
    private void UpscreenDisable(string screen_name) {
        for(int i = 0; i < objects.Count; i++) {
            if(screen_name == objects[i].transform.name) {
                // positions holds the world positions recorded by UpscreenSet, so a hidden screen
                // goes back to where it started.
                objects[i].transform.position = positions[i];
                break;
            }
        }
    }

    /// <summary>
    /// 上画面のオブジェクトを追加
    /// </summary>
    public void UpscreenSet() {
        List<Transform> children = MyExtention.GetChildrenWithoutGrandchildren<Transform>(this.transform);
        for(int i = 0; i < children.Count; i++) {
            if(children[i].name == "Common") {
                // The children of Common are registered in its place, so each can be shown under
                // its own name.
                List<Transform> children_common = MyExtention.GetChildrenWithoutGrandchildren<Transform>(this.transform.Find("Common"));
                for(int j = 0; j < children_common.Count; j++) {
                    objects.Add(children_common[j].gameObject);
                    positions.Add(children_common[j].position);
                }
            } else if(children[i].name == "Blocker") { // ブロッカー
                // Blocker, Limiter and Up Camera are never registered, so Show and Close never
                // move them.
                continue;
            } else if(children[i].name == "Limiter") { // リミッター
                continue;
            } else if(children[i].name == "Up Camera") {
                continue;
            } else { 
                objects.Add(children[i].gameObject);
                positions.Add(children[i].position);
            }
        }
    }
}
