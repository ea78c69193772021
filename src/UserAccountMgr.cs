/// <summary>
/// 用户账号
/// </summary>
public class UserAccountMgr : UnitySingleton<UserAccountMgr>
{
    /// <summary>
    /// 用户token
    /// </summary>
    private string token;
    public string Token => token;
    /// <summary>
    /// 登陆是否超时
    /// </summary>
    public bool isLoginOutTime;

    /// <summary>
    /// 登陆成功后由登陆脚本调用，保存token并初始化游戏数据
    /// </summary>
    public void InitToken(string token)
    {
        this.token = token;
        isLoginOutTime = false;
        UnitySingleton<PointGameDataMgr>.Instance.InitToken();
    }
}
