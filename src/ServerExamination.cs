/// <summary>
/// ゲームサーバーの設定
/// </summary>
public static class ServerExamination {
    // 環境変数 ESCAPE_SERVER_URL で上書きする
    public static string BaseURL = System.Environment.GetEnvironmentVariable("ESCAPE_SERVER_URL") ?? "http://localhost/nightmarket/";
}
