/*
 * Holds the player's chapter progress, hint, pass and win counters and two leaderboard lists,
 * loads level data from bundled binary files, and keeps the counters in step with a server. Start
 * copies two data files from streaming assets to persistent storage, then deserializes them into
 * gateData and onlineData. InitToken, called after login, rebuilds progress from PlayerPrefs,
 * takes the account token and requests the user's starting values. Every server reply is parsed as
 * JSON and acted on only for code 200. A 403 sends the player back to login, and any other code is
 * logged and handed to the network singleton's SetError.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class PointGameDataMgr : UnitySingleton<PointGameDataMgr>
{
    /// <summary>
    /// Written only by the GetUserIsAdult reply; stays false until that reply arrives.
    /// </summary>
    public bool IsAdult;

    /// <summary>
    /// 手指使用的数量
    /// </summary>
    private int tipCount;
    /// <summary>
    /// Set only from server replies (initial data, using a hint, watching an ad), never counted
    /// locally.
    /// </summary>
    public int TipCount => tipCount;
    /// <summary>
    /// 用户名
    /// </summary>
    private string userName = "";
    public string UserName => userName;
    /// <summary>
    /// 通关排行榜数据
    /// </summary>
    public List<PointGame24.Rank> passRanks = new List<PointGame24.Rank>();
    /// <summary>
    /// 胜场排行榜数据
    /// </summary>
    public List<PointGame24.Rank> vectorRanks = new List<PointGame24.Rank>();
    /// <summary>
    /// 通关次数
    /// </summary>
    private int passAllCount;
    /// <summary>
    /// Rebuilt in GetPassZJData as the sum over chapters of (stored gate index - 1), raised by one
    /// in PassGate, then replaced by whatever the upload reply returns.
    /// </summary>
    public int PassAllCount => passAllCount;
    /// <summary>
    /// 胜利次数
    /// </summary>
    private int winAllCount;
    public int WinAllCount => winAllCount;
    /// <summary>
    /// 用户token
    /// </summary>
    private string userToken;
    public string UserToken => userToken;
    /// <summary>
    /// appID
    /// </summary>
    public string appID = "";

    /// <summary>
    /// 前是已通关的数量
    /// </summary>
    public int[] passGateIndex = new int[] { 241, 4, 6, 2, 1, 241 };

    /// <summary>
    /// 当前关
    /// </summary>
    public int curGateIndex = 1;

    /// <summary>
    /// 当前章节
    /// </summary>
    public int curZJIndex = 1;

    /// <summary>
    /// Loaded from PlayerPrefs key "LastSelectedZJ" in Start, defaulting to 0.
    /// </summary>
    public int lastSelectedZJ;

    /// <summary>
    /// Each name is used both as the bundled streaming-asset name and as the file name under
    /// persistentDataPath.
    /// </summary>
    private string file_name = "GameData.data";
    private string file_online_name = "OnLineData.data";

    /// <summary>
    /// 数据
    /// </summary>
    public PointGame24.PointDataList gateData;
    /// <summary>
    /// Null when OnLineData.data could not be read or deserialized.
    /// </summary>
    public PointGame24.PointDataList onlineData;

    /// <summary>
    /// 初始化Token 由登陆脚本调用
    /// </summary>
    internal void InitToken()
    {
        // GetPassZJData must run first so passAllCount holds the local total before the init reply
        // compares it with the server's passtimes; the token must be set before the request,
        // because its header is built from UserToken.
        GetPassZJData();
        userToken = UserAccountMgr.Instance.Token;
        GetInitDataFromServer();
        Debug.Log("InitToken");
    }
    
    /// <summary>
    /// CopyData runs before ReadData so the persistent copies exist; if a copy fails, ReadData
    /// reads whatever file is already there or returns null.
    /// </summary>
    private void Start()
    {
        lastSelectedZJ = PlayerPrefs.GetInt("LastSelectedZJ", 0);
        StartCoroutine(UnitySingleton<NetWork>.Instance.CheckNet());
        CopyData();
        gateData = ReadData(file_name);
        onlineData = ReadData(file_online_name);
    }

    private void CopyData()
    {
        string filepath;
        if(Application.platform == RuntimePlatform.Android)
        {
            filepath = "jar:file://" + Application.dataPath + "!/assets/" + file_name;
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/" + file_name;
        }
        WWW www = new WWW(filepath);
        while (!www.isDone) { }
        if (www.error == null)
        {
            File.WriteAllBytes(Application.persistentDataPath + "/" + file_name, www.bytes);
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = "jar:file://" + Application.dataPath + "!/assets/" + file_online_name;
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/" + file_online_name;
        }
        WWW www2 = new WWW(filepath);
        while (!www2.isDone) { }
        if (www2.error == null)
        {
            File.WriteAllBytes(Application.persistentDataPath + "/" + file_online_name, www2.bytes);
        }
    }

    /// <summary>
    /// Any failure (missing file, bad data, wrong type) is caught and logged, and the method
    /// returns null, so callers must check the result.
    /// </summary>
    public PointGame24.PointDataList ReadData(string name)
    {
        try
        {
            string path = Application.persistentDataPath + "/" + name;

            //序列化器  
            IFormatter formatter = new BinaryFormatter();
            using Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);

            //反序列化执行，将文件中保存的数据转为指定类型的对象：
            PointGame24.PointDataList dataList = (PointGame24.PointDataList)formatter.Deserialize(stream);
            stream.Close();
            return dataList;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        return null;
    }
    /// <summary>
    /// Chapter and gate are 1-based while the array is 0-based, e.g. chapter 2, gate 5 reads
    /// pointDataitems[1, 4]. Returns null when gateData failed to load.
    /// </summary>
    public string GetTip()
    {
        if (gateData != null)
        {
            return gateData.pointDataitems[curZJIndex - 1, curGateIndex - 1].tip;
        }
        return null;
    }

    /// <summary>
    /// 获取当前关卡是否为已通关关卡
    /// </summary>
    /// <returns></returns>
    public bool GetCurrentGateIsPass()
    {
        // Each passGateIndex entry is the first gate of that chapter not yet passed, so any lower
        // gate counts as passed; with a value of 5, gates 1 to 4 return true and gate 5 returns
        // false.
        if (curGateIndex < passGateIndex[curZJIndex - 1])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 通关事件
    /// </summary>
    public void PassGate()
    {
        // Only clearing the frontier gate moves progress; replaying an earlier gate changes
        // nothing. Example: chapter 1 holds 3 and gate 3 is passed, so the entry becomes 4, is
        // saved under "ZJ0", passAllCount goes up by one and the new total is uploaded.
        if (curGateIndex == passGateIndex[curZJIndex - 1])
        {
            passGateIndex[curZJIndex - 1] += 1;
            PlayerPrefs.SetInt("ZJ" + (curZJIndex - 1).ToString(), passGateIndex[curZJIndex - 1]);
            passAllCount++;
            UpdatePassCountToServer(null);
        }
    }


    #region 获取数据

    /// <summary>
    /// 获取用户初始化数据
    /// </summary>
    private void GetInitDataFromServer()
    {
        // GET with no query fields; the reply's data object supplies name, hint count, win count
        // and app id, while the pass count stays the locally rebuilt one.
        UnitySingleton<NetWork>.Instance.NetGet(WebURL.InitUserDataURL, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken),
            null, (string serverData) => {
                JObject jsonData = JObject.Parse(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    Debug.Log(serverData);
                    userName = jsonData["data"]["nickname"].ToString();
                    tipCount = (int)jsonData["data"]["tiptimes"];
                    winAllCount = (int)jsonData["data"]["wintimes"];
                    appID = jsonData["data"]["appid"].ToString();

                    Debug.Log("数据初始化成功！");
                    Debug.Log("用户名：" + userName);
                    Debug.Log("提示：" + tipCount);
                    Debug.Log("胜场：" + winAllCount);
                    Debug.Log("通关本地数据：" + passAllCount);
                    Debug.Log("APPID：" + appID);
                    // When the local pass total disagrees with the server's, the local value is
                    // pushed up, and that upload's reply then sets passAllCount to the server's
                    // answer.
                    if (passAllCount != (int)jsonData["data"]["passtimes"])
                    {
                        UpdatePassCountToServer(null);
                    }
                }
                else
                {
                    // A 403 flags an expired login and returns to the login scene without calling
                    // SetError.
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(serverData);
                }
            });
    }
 
    /// <summary>
    /// 上传通关数据
    /// </summary>
    private void UpdatePassCountToServer(Action callBack)
    {
        Dictionary<string, string> keyValue = new Dictionary<string, string>();
        keyValue.Add("passtimes", passAllCount.ToString());
        // The body is sorted by key like the other request dictionaries; with a single key the
        // order is unchanged.
        Dictionary<string, string> sortedDictionary = keyValue.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);

        // The same passtimes pair is passed both as parallel key and value arrays and as the
        // sorted dictionary.
        UnitySingleton<NetWork>.Instance.NetPost(WebURL.UpdatePassCountURL, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken),
            new string[] { "passtimes" }, new string[] { passAllCount.ToString() }, sortedDictionary, (string data) =>
            {
                JObject jsonData = JObject.Parse(data);
                if ((int)jsonData["code"] == 200)
                {
                    // The server's echoed total replaces the local one before the optional
                    // callback runs; on any other code the callback is not called.
                    passAllCount = (int)jsonData["data"]["passtimes"];
                    callBack?.Invoke();
                    Debug.Log("通关更新：" + passAllCount);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(data);
                }
            });
    }

    /// <summary>
    /// 上传获胜数据
    /// </summary>
    public void UpdateWinCountToServer(Action callBack)
    {
        // Sends no fields; the server decides the new win count, and its wintimes value replaces
        // winAllCount, overriding any local AddWinCount changes.
        UnitySingleton<NetWork>.Instance.NetPost(WebURL.UpdateWinCountURL, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken),
            new string[] { }, new string[] { }, null, (string data) =>
            {
                JObject jsonData = JObject.Parse(data);
                if ((int)jsonData["code"] == 200)
                {
                    winAllCount = (int)jsonData["data"]["wintimes"];
                    callBack?.Invoke();
                    Debug.Log("胜利更新：" + winAllCount);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(data);
                }
            }
            );
    }

    #endregion

    #region 用户数据

    /// <summary>
    /// Reads keys "ZJ0" to "ZJ5", the same keys PassGate writes, with 1 as the default meaning
    /// nothing passed. All six passGateIndex entries are overwritten, discarding their initial
    /// values. Example: ZJ0=4, ZJ1=2 and the rest unset give passAllCount = 3 + 1 = 4.
    /// </summary>
    private void GetPassZJData()
    {
        passAllCount = 0;
        for (int i = 0; i < 6; i++)
        {
            int data = PlayerPrefs.GetInt("ZJ" + i.ToString(), 1);
            passGateIndex[i] = data;
            passAllCount += data - 1;
        }
        Debug.Log("GetPassZJData");
    }
    /// <summary>
    /// 从服务器开始提示
    /// </summary>
    /// <param name="eventCallBack"></param>
    public void UseTipFromServer(Action eventCallBack)
    {
        // eventCallBack is invoked without a null check, so callers must pass a delegate; the hint
        // count becomes the server's returned tiptimes.
        UnitySingleton<NetWork>.Instance.NetPost(WebURL.UseTipURL, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken),
            new string[] { }, new string[] { }, null,
            (string serverData) => {
                JObject jsonData = JObject.Parse(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    tipCount = (int)jsonData["data"]["tiptimes"];
                    eventCallBack();
                    Debug.Log("点击提示，提示成功" + serverData);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(serverData);
                }
            });
    }
    /// <summary>
    /// 从服务端获取看过广告后提示
    /// </summary>
    /// <param name="eventCallBack"></param>
    public void WatchAdvFromServer(Action eventCallBack)
    {
        // Uses GET rather than POST; on success tipCount is set to the returned tiptimes total and
        // eventCallBack, which must not be null, is called.
        UnitySingleton<NetWork>.Instance.NetGet(WebURL.WatchAdvGetTipURL, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken), null,
            (string serverData) =>
            {
                JObject jsonData = JObject.Parse(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    tipCount = (int)jsonData["data"]["tiptimes"];
                    eventCallBack();
                    Debug.Log("观看广告,添加了" + tipCount);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(serverData);
                }
            });
    }

    #endregion

    #region 排行榜

    /// <summary>
    /// 更新通关排行榜
    /// </summary>
    public void UpdatePassPHBRank(Action<string> eventCallBack)
    {
        // Requests the first page of ten entries with ptype 1; the keys already sort as
        // currentPage, pageSize, ptype, so the sorted dictionary keeps that order.
        Dictionary<string, string> keyValue = new Dictionary<string, string>();
        keyValue.Add("currentPage", "1");
        keyValue.Add("pageSize", "10");
        keyValue.Add("ptype", "1");
        //按a-z排序
        Dictionary<string, string> sortedDictionary = keyValue.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);

        string url = WebURL.GetUpdateRankURL(1);
        UnitySingleton<NetWork>.Instance.NetGet(url, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken), sortedDictionary,
            (string serverData) =>
            {
                JObject jsonData = JObject.Parse(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    // currentSize from the reply, not the list's own length, decides how many
                    // mlist entries are read.
                    int currentSize = (int)jsonData["data"]["currentSize"];
                    //解析当前排行榜
                    passRanks.Clear();
                    for (int i = 0; i < currentSize; i++)
                    {
                        PointGame24.Rank rank = new PointGame24.Rank();
                        // Rank numbers come from list position, so the first entry is rank 1; the
                        // list is cleared beforehand so repeated calls do not stack entries.
                        rank.rankIndex = i + 1;
                        rank.userName = jsonData["data"]["mlist"][i]["username"].ToString();
                        rank.passCount = (int)jsonData["data"]["mlist"][i]["passtimes"];
                        rank.headUrl = jsonData["data"]["mlist"][i]["headimg"].ToString();
                        passRanks.Add(rank);
                    }
                    // The callback receives the player's own rank as a string, taken from the
                    // reply's rank field.
                    string rankIndex = jsonData["data"]["rank"].ToString();
                    eventCallBack(rankIndex);
                    Debug.Log("更新了通关排行榜"+serverData);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(serverData);
                }
            });
    }
    /// <summary>
    /// 更新胜场排行榜
    /// </summary>
    public void UpdateVectorPHBRank(Action<string> eventCallBack)
    {
        // Same request as the pass leaderboard but with ptype 2, so the server returns win totals.
        Dictionary<string, string> keyValue = new Dictionary<string, string>();
        keyValue.Add("currentPage", "1");
        keyValue.Add("pageSize", "10");
        keyValue.Add("ptype", "2");
        //按a-z排序
        Dictionary<string, string> sortedDictionary = keyValue.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
        string url = WebURL.GetUpdateRankURL(2);
        UnitySingleton<NetWork>.Instance.NetGet(url, WebURL.URLHeader, WebURL.GetHeaderToken(UserToken), sortedDictionary,
            (string serverData) =>
            {
                JObject jsonData = JObject.Parse(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    int currentSize = (int)jsonData["data"]["currentSize"];
                    vectorRanks.Clear();
                    //解析当前排行榜
                    for (int i = 0; i < currentSize; i++)
                    {
                        PointGame24.Rank rank = new PointGame24.Rank();
                        rank.rankIndex = i + 1;
                        rank.userName = jsonData["data"]["mlist"][i]["username"].ToString();
                        // Win totals are stored in the passCount field, which both lists use for
                        // their score.
                        rank.passCount = (int)jsonData["data"]["mlist"][i]["wintimes"];
                        rank.headUrl = jsonData["data"]["mlist"][i]["headimg"].ToString();
                        vectorRanks.Add(rank);
                    }
                    string rankIndex = jsonData["data"]["rank"].ToString();
                    Debug.Log("更新了胜场排行榜" + serverData);
                    Debug.Log(rankIndex);
                    eventCallBack(rankIndex);
                }
                else
                {
                    if ((int)jsonData["code"] == 403)
                    {
                        UserAccountMgr.Instance.isLoginOutTime = true;
                        UnitySingleton<ScenesMgr>.Instance.LoadGame(GameType.LoginScene);
                        return;
                    }
                    Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
                    UnitySingleton<NetWork>.Instance.SetError(serverData);
                }
            });
    }
    /// <summary>
    /// 胜场+1
    /// </summary>
    public void AddWinCount()
    {
        // Changes only the local value; nothing is uploaded here, and the next
        // UpdateWinCountToServer or init reply overwrites it.
        winAllCount += 1;
    }

    #endregion

    #region 服务器数据

    /// <summary>
    /// 从string数组生成字典，按照a-z排序，请保证keys与values数量一致
    /// </summary>
    /// <param name="keys"></param>
    /// <param name="values"></param>
    /// <returns></returns>
    public Dictionary<string,string> GetDictionaryString(string[] keys,string[] values)
    {
        // Mismatched lengths log an error and return null. A repeated key makes Add throw.
        // Example: keys {"b","a"} with values {"2","1"} come back built in key order as a=1, b=2.
        if(keys.Length != values.Length)
        {
            Debug.LogError("字典的键值数量不一致！");
            return null;
        }
        Dictionary<string, string> dic = new Dictionary<string, string>();
        for(int i = 0; i < keys.Length; i++)
        {
            dic.Add(keys[i], values[i]);
        }
        return dic.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
    }

    /// <summary>
    /// 查询成年情况
    /// </summary>
    /// <param name="eventCallBack"></param>
    public void GetUserIsAdult(Action<bool> eventCallBack)
    {
        // Goes through the HttpWork singleton rather than NetWork and routes failures to
        // ErrorAction.
        Dictionary<string,string> dic = GetDictionaryString(new string[] { "ptype"}, new string[] { WebURL.GAME_TAG.ToString()});

        UnitySingleton<HttpWork>.Instance.NetGet(WebURL.GetFCMDataURL, WebURL.URLHeader, WebURL.GetHeaderToken(userToken), dic,
            (string serverData) => {
                JObject jsonData = JObject.Parse(serverData);
                Debug.Log(serverData);
                if ((int)jsonData["code"] == 200)
                {
                    // The callback runs only on success and only if one was given; on failure
                    // ErrorAction handles the reply and the caller hears nothing.
                    IsAdult = (bool)jsonData["data"]["isadult"];
                    //调用UI界面，显示当前的状态。
                    if (eventCallBack != null)
                    {
                        eventCallBack.Invoke(IsAdult);
                    }
                }
                else
                {
                    ErrorAction(jsonData);
                }
            }
         );
    }

    /// <summary>
    /// 改变防沉迷情况
    /// </summary>
    public void SetUserIsAdult(string openid, bool isadult, bool iscertification, Action<bool> eventCallBack)
    {
        // The server receives these flags as the strings "true" and "false", so both start as
        // "false" and switch only when the matching argument is set.
        string autoCertification = "false";//是否自动确认身份
        string beadult = "false";//是否成年
        if (isadult)
        {
            beadult = "true";
        }
        if (iscertification)
        {
            autoCertification = "true";
        }

        // Keys and values are given twice, once as the sorted dictionary and once as parallel
        // arrays to NetPost.
        Dictionary<string, string> dic = GetDictionaryString(
            new string[] { "ptype", "isadult", "iscertification", "device"},
            new string[] { WebURL.GAME_TAG.ToString(), beadult, autoCertification, openid }
            );
        UnitySingleton<HttpWork>.Instance.NetPost(WebURL.GetChangeFCMDataURL(), WebURL.URLHeader, WebURL.GetHeaderToken(userToken),
            new string[] { "ptype", "isadult", "iscertification", "device" },
            new string[] { WebURL.GAME_TAG.ToString(), beadult, autoCertification, openid },dic,
            (string serverData) => {
                JObject jsonData = JObject.Parse(serverData);
                Debug.Log(serverData);
                if ((int)jsonData["code"] != 200)
                {
                    ErrorAction(jsonData);
                }
                else
                {
                    // The callback receives the isadult value that was sent, not one read from the
                    // reply.
                    eventCallBack?.Invoke(isadult);
                }
            }
         );
    }

    /// <summary>
    /// Callers reach this only on a non-200 code. A 403 loads scene index 0 directly and shows an
    /// Android message, unlike the other handlers, which load the login scene through ScenesMgr.
    /// </summary>
    private void ErrorAction(JObject jsonData)
    {
        if ((int)jsonData["code"] == 403)
        {
            UserAccountMgr.Instance.isLoginOutTime = true;
            SceneManager.LoadScene(0);
            AndroidMgr.ShowAndroidMessage("登陆超时，请重新登陆。");
            return;
        }
        // Every other code is logged and the whole JObject, rather than the raw text, is passed to
        // HttpWork's SetError.
        if ((int)jsonData["code"] != 200)
        {
            Debug.LogError($"请求失败，错误代码{jsonData["code"]}，错误信息：{jsonData["message"]}");
            HttpWork.Instance.SetError(jsonData);
        }
    }

    #endregion

}
