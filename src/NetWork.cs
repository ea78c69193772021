/*
 * Sends HTTP requests for the game from a singleton MonoBehaviour: NetGet and NetPost build a
 * UnityWebRequest whose URL ends with the query string from GetQuery, and Send sets the one auth
 * header, waits inside a coroutine and hands the raw response body to the callback. A transport or
 * HTTP error is shown to the player through AndroidMgr instead. SetError shows the message field
 * of a server JSON reply, and CheckNet warns when no network is reachable.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 网络请求
/// </summary>
public class NetWork : UnitySingleton<NetWork>
{
    /// <summary>
    /// 检查网络，不可用时提示玩家
    /// </summary>
    public IEnumerator CheckNet()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AndroidMgr.ShowAndroidMessage("网络不可用，请检查网络连接。");
        }
        yield return null;
    }

    /// <summary>
    /// GET 请求，dic（已按a-z排序）为查询参数
    /// </summary>
    public void NetGet(string url, string header, string headerValue, Dictionary<string, string> dic, Action<string> callBack)
    {
        StartCoroutine(Send(UnityWebRequest.Get(url + GetQuery(dic)), header, headerValue, callBack));
    }

    /// <summary>
    /// POST 请求，keys/values 为表单，dic（已按a-z排序）为查询参数
    /// </summary>
    public void NetPost(string url, string header, string headerValue, string[] keys, string[] values, Dictionary<string, string> dic, Action<string> callBack)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // Keys and values pair by index; a duplicate key makes Dictionary.Add throw, and a values
        // array shorter than keys throws IndexOutOfRangeException.
        for (int i = 0; i < keys.Length; i++)
        {
            form.Add(keys[i], values[i]);
        }
        StartCoroutine(Send(UnityWebRequest.Post(url + GetQuery(dic), form), header, headerValue, callBack));
    }

    /// <summary>
    /// 显示服务器返回的错误信息
    /// </summary>
    public void SetError(string serverData)
    {
        SetError(JObject.Parse(serverData));
    }

    public void SetError(JObject jsonData)
    {
        AndroidMgr.ShowAndroidMessage(jsonData["message"].ToString());
    }

    private string GetQuery(Dictionary<string, string> dic)
    {
        if (dic == null)
        {
            return "";
        }
        // Keys go in as they are and only values are escaped, in the dictionary's order; e.g. {a:
        // "1", b: "x y"} gives "?a=1&b=x%20y".
        return "?" + string.Join("&", dic.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
    }

    private IEnumerator Send(UnityWebRequest request, string header, string headerValue, Action<string> callBack)
    {
        request.SetRequestHeader(header, headerValue);
        yield return request.SendWebRequest();
        // On error the callback is never called, so a caller gets no reply to act on.
        if (!string.IsNullOrEmpty(request.error))
        {
            AndroidMgr.ShowAndroidMessage(request.error);
            yield break;
        }
        callBack(request.downloadHandler.text);
    }
}
