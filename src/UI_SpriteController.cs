using UnityEngine;

/// <summary>
/// UI上のスプライト切り替え(名前表示)
/// </summary>
public class UI_SpriteController : MonoBehaviour {
}
