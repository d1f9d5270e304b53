using UnityEngine;

/// <summary>
/// サーバー確認シーンの表示(読み込み中ラベル)
/// </summary>
public class ServerCheck : MonoBehaviour {
    public GameObject loading_label;
}
