/*
 * Test helpers: the fixture gives each test class its own GameServer stub on a free loopback port
 * and points WebURL.ServerURL at it, and the static methods log a player in, read that player's
 * record straight from the server and capture console output. Shown works because the UnityEngine
 * stub's Debug.Log, which AndroidMgr uses off Android, writes to Console.
 */
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 在空闲的回环端口上启动游戏服务器替身，并把 WebURL.ServerURL 指向它
/// </summary>
public class ServerFixture : IDisposable
{
    private readonly GameServer server;

    public ServerFixture()
    {
        WebURL.ServerURL = "http://localhost:" + FreePort();
        // HttpListener prefixes must end with a slash.
        server = new GameServer(WebURL.ServerURL + "/");
        server.Start();
    }

    public void Dispose()
    {
        server.Stop();
    }

    public static int FreePort()
    {
        // Port 0 lets the OS pick a free port; the probe is stopped so the server can bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// 登陆脚本的部分：本地进度设为第一章通过 passed 关，再把 token 交给 UserAccountMgr
    /// </summary>
    public static PointGameDataMgr Login(string token, int passed = 0)
    {
        // Resets ZJ0 to ZJ5 so progress left on the shared singleton by earlier tests does not
        // leak in; e.g. passed 2 stores 3 in ZJ0 and 1 in ZJ1 to ZJ5.
        for (int i = 0; i < 6; i++)
        {
            PlayerPrefs.SetInt("ZJ" + i, i == 0 ? passed + 1 : 1);
        }
        UserAccountMgr.Instance.InitToken(token);
        return UnitySingleton<PointGameDataMgr>.Instance;
    }

    /// <summary>
    /// 服务器上保存的该玩家数据
    /// </summary>
    public static JToken ServerData(string token)
    {
        using HttpClient client = new HttpClient();
        client.DefaultRequestHeaders.Add(WebURL.URLHeader, WebURL.GetHeaderToken(token));
        return JObject.Parse(client.GetStringAsync(WebURL.InitUserDataURL).Result)["data"];
    }

    /// <summary>
    /// 运行 action，返回其间显示给玩家和打印的文字
    /// </summary>
    public static string Shown(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter shown = new StringWriter();
        Console.SetOut(shown);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return shown.ToString();
    }
}
