/// <summary>
/// 服务器地址
/// </summary>
public static class WebURL
{
    /// <summary>
    /// 服务器根地址（设置项）
    /// </summary>
    public static string ServerURL = "http://localhost:5080";
    /// <summary>
    /// 游戏标识（ptype）
    /// </summary>
    public const int GAME_TAG = 24;
    /// <summary>
    /// Sent with the value from GetHeaderToken, so token "abc" goes out as Authorization: Bearer
    /// abc.
    /// </summary>
    public const string URLHeader = "Authorization";

    public static string GetHeaderToken(string token) => "Bearer " + token;

    /// <summary>
    /// These are computed properties, so a new ServerURL, as set by the example and the tests,
    /// applies to the next URL read.
    /// </summary>
    public static string InitUserDataURL => ServerURL + "/user/init";
    public static string UpdatePassCountURL => ServerURL + "/user/pass";
    public static string UpdateWinCountURL => ServerURL + "/user/win";
    public static string UseTipURL => ServerURL + "/user/tip";
    public static string WatchAdvGetTipURL => ServerURL + "/user/adv";
    public static string GetFCMDataURL => ServerURL + "/fcm";

    /// <summary>
    /// 排行榜，ptype 1 通关，2 胜场
    /// </summary>
    public static string GetUpdateRankURL(int ptype) => ServerURL + "/rank/" + ptype;
    public static string GetChangeFCMDataURL() => ServerURL + "/fcm/change";
}
