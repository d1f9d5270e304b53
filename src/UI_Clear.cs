/*
 * Handles stage clear: it saves the clear in PlayerPrefs, posts it to the server, and shows and
 * hides the clear panel. Each member reads the stage number from GameManager's singleton at the
 * time it runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// ステージクリア時のUI(記録・サーバー送信・クリア表示)
/// </summary>
public class UI_Clear : MonoBehaviour {
    private static readonly HttpClient client = new HttpClient();
    public GameObject obj;

    private int stage_num { get { return SingletonMonoBehaviour<GameManager>.Instance.stage_num; } }

    public void Init() {
        obj.SetActive(false);
    }

    /// <summary>
    /// クリアを記録する(ステージセレクトが"ClearStage"+番号を見る)
    /// </summary>
    public void StageSave() {
        // For example, stage 6 sets ClearStage6 to 1.
        PlayerPrefs.SetInt("ClearStage" + stage_num, 1);
    }

    /// <summary>
    /// クリアをサーバーに送信する
    /// </summary>
    public IEnumerator ServerSend() {
        var form = new FormUrlEncodedContent(new Dictionary<string, string> {
            { "stage", stage_num.ToString() },
        });
        var request = client.PostAsync(ServerExamination.BaseURL + "clear", form);
        // Yields one frame after starting the POST, then Wait blocks until the request ends. A
        // failure is only logged, so the coroutine still finishes normally.
        yield return null;
        try {
            request.Wait();
        } catch(System.Exception e) {
            Debug.LogWarning("ServerSend: " + e.Message);
        }
    }

    public IEnumerator ClearShow() {
        obj.SetActive(true);
        AudioController.Play("clear");
        yield return new WaitForSeconds(1.0f);
    }

    public IEnumerator ClearHide_A() {
        yield return new WaitForSeconds(0.5f);
        obj.SetActive(false);
    }
}
