/// <summary>
/// 网络请求（NetWork 的另一个名字）
/// </summary>
public class HttpWork : NetWork
{
}
