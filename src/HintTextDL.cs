/*
 * Downloads a stage's JSON hint files and merges their key/value pairs into one dictionary that
 * GetData reads. Init is a coroutine: for each name it starts a GET, yields one frame, then blocks
 * on Result. A failed status is skipped and an exception is logged, so a file that fails adds
 * nothing and the files before it still count.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using UnityEngine;

namespace EscapeSystem {
    /// <summary>
    /// ステージのヒントファイルをサーバーから取得する(ServerExamination.BaseURL + "stageNN/名前.json")
    /// </summary>
    public class HintTextDL : MonoBehaviour {
        private static readonly HttpClient client = new HttpClient();
        private Dictionary<string, string> data = new Dictionary<string, string>();

        /// <summary>
        /// stage_numの指定ファイルを取得する(ステージ外の-1は取得しない)
        /// </summary>
        public IEnumerator Init(int stage_num, string[] names) {
            // Cleared first, so keys from a previous stage never survive, even when stage_num is
            // negative.
            data = new Dictionary<string, string>();
            if(stage_num < 0) { yield break; }
            foreach(string file in names) {
                // For example, stage 7 and name hint01 give BaseURL + "stage07/hint01.json".
                string url = ServerExamination.BaseURL + "stage" + stage_num.ToString("00") + "/" + file + ".json";
                var request = client.GetAsync(url);
                yield return null;
                try {
                    HttpResponseMessage response = request.Result;
                    if(!response.IsSuccessStatusCode) { continue; }
                    string json = response.Content.ReadAsStringAsync().Result;
                    foreach(var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(json)) {
                        // A key repeated in a later file overwrites the earlier value.
                        data[pair.Key] = pair.Value;
                    }
                } catch(System.Exception e) {
                    Debug.LogWarning("HintTextDL: " + url + " " + e.Message);
                }
            }
        }

        /// <summary>
        /// 取得した値(無ければ空)
        /// </summary>
        public string GetData(string key) {
            string value;
            return data.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}
