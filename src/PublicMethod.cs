/// <summary>
/// Joins the strings with string.Concat, which treats null entries as empty text.
/// </summary>
public static class PublicMethod {
    /// <summary>
    /// 文字列を連結する
    /// </summary>
    public static string StringBuild(params string[] texts) {
        return string.Concat(texts);
    }
}
