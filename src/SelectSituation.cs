/// <summary>
/// テキスト表示時のキャラクター配置
/// </summary>
public enum SelectSituation {
    /// <summary>
    /// Being first, None is the enum's default value of zero.
    /// </summary>
    None,
    Single_Left,
    Single_Right,
    Single_Center,
    Multi_Left,
    Multi_Right,
    Multi_Center,
    TextOnly
}
