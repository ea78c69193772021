// 启动示例：做 Unity 的部分（创建数据管理器，运行它的 Start）和登陆脚本的部分（把 token 交给 UserAccountMgr）。
// 用法：dotnet run --project example -- <token> [服务器地址]
using System;

if (args.Length > 1)
{
    WebURL.ServerURL = args[1];
}
PointGameDataMgr dataMgr = UnitySingleton<PointGameDataMgr>.Instance;
UserAccountMgr.Instance.InitToken(args.Length > 0 ? args[0] : "");

Console.WriteLine($"用户名：{dataMgr.UserName}  提示：{dataMgr.TipCount}  胜场：{dataMgr.WinAllCount}  通关：{dataMgr.PassAllCount}");
Console.WriteLine($"第{dataMgr.curZJIndex}章第{dataMgr.curGateIndex}关的提示：{dataMgr.GetTip()}");
