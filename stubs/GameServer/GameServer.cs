// 游戏服务器的简单替身（不是真正的游戏服务器）：在本机回环地址上按 WebURL 中的接口应答，
// 玩家按 bearer token 保存在内存中，新 token 即新玩家。
// 用法：dotnet run --project stubs/GameServer -- [http://localhost:5080/]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer
{
    private const string AppId = "pointgame24";

    /// <summary>
    /// 一个玩家
    /// </summary>
    private class Player
    {
        public string nickname;
        public int tiptimes = 3;
        public int wintimes;
        public int passtimes;
        public bool isadult;
        public bool iscertification;
        public string device;
    }

    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, Player> players = new Dictionary<string, Player>();

    public GameServer(string prefix)
    {
        listener.Prefixes.Add(prefix);
    }

    public static void Main(string[] args)
    {
        string prefix = args.Length > 0 ? args[0] : "http://localhost:5080/";
        new GameServer(prefix).Start();
        Console.WriteLine("GameServer 已在 " + prefix + " 启动");
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>
    /// 开始监听，在后台线程中逐个应答
    /// </summary>
    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    Reply(listener.GetContext());
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    private void Reply(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        (int code, string message, object data) reply;
        try
        {
            reply = Answer(request.HttpMethod + " " + request.Url.AbsolutePath, request.Headers["Authorization"], request.QueryString, form);
        }
        catch (Exception e)
        {
            reply = (400, e.Message, null);
        }
        byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(new { reply.code, reply.message, reply.data });
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }

    private (int, string, object) Answer(string route, string authorization, NameValueCollection query, NameValueCollection form)
    {
        string token = authorization != null && authorization.StartsWith("Bearer ") ? authorization.Substring(7).Trim() : "";
        if (token == "")
        {
            return (403, "登陆超时，请重新登陆。", null);
        }
        if (!players.TryGetValue(token, out Player player))
        {
            player = players[token] = new Player { nickname = token };
        }
        switch (route)
        {
            case "GET /user/init":
                return Ok(new { player.nickname, player.tiptimes, player.wintimes, player.passtimes, appid = AppId });
            case "POST /user/pass":
                player.passtimes = int.Parse(form["passtimes"]);
                return Ok(new { player.passtimes });
            case "POST /user/win":
                player.wintimes++;
                return Ok(new { player.wintimes });
            case "POST /user/tip":
                if (player.tiptimes == 0)
                {
                    return (400, "提示次数已用完，观看广告可获得提示。", null);
                }
                player.tiptimes--;
                return Ok(new { player.tiptimes });
            case "GET /user/adv":
                player.tiptimes++;
                return Ok(new { player.tiptimes });
            case "GET /rank/1":
            case "GET /rank/2":
                return Ok(Rank(route.EndsWith("1") ? p => p.passtimes : p => p.wintimes, player, query));
            case "GET /fcm":
                return Ok(new { player.isadult });
            case "POST /fcm/change":
                player.isadult = bool.Parse(form["isadult"]);
                player.iscertification = bool.Parse(form["iscertification"]);
                player.device = form["device"];
                return Ok(null);
        }
        return (404, "没有这个接口：" + route, null);
    }

    /// <summary>
    /// 排行榜：按 score 从高到低，取第 currentPage 页的 pageSize 人，并给出 player 的名次
    /// </summary>
    private object Rank(Func<Player, int> score, Player player, NameValueCollection query)
    {
        List<Player> ranked = players.Values.OrderByDescending(score).ToList();
        int pageSize = int.Parse(query["pageSize"]);
        var mlist = ranked.Skip((int.Parse(query["currentPage"]) - 1) * pageSize).Take(pageSize)
            .Select(p => new { username = p.nickname, p.passtimes, p.wintimes, headimg = "" }).ToList();
        return new { currentSize = mlist.Count, mlist, rank = ranked.IndexOf(player) + 1 };
    }

    private static (int, string, object) Ok(object data)
    {
        return (200, "成功", data);
    }
}
