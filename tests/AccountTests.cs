/*
 * Checks PointGameDataMgr's account calls against the GameServer stub, which ServerFixture starts
 * on a free port and which this class's tests share. Each test logs in a new token, which the stub
 * turns into a fresh player with three tips and no wins or passes, then drives one call and
 * compares local state with what the server holds or with the text written to the console.
 */
using Xunit;
using static ServerFixture;

public class AccountTests : IClassFixture<ServerFixture>
{
    [Fact]
    public void LoginLoadsTheAccountAndUploadsADifferentPassCount()
    {
        // Local progress is chapter 1 with two gates passed, so ZJ0 is 3; the server starts at 0
        // passes, and the test expects login to upload the local 2.
        PointGameDataMgr dataMgr = Login("login-player", 2);
        Assert.Equal("login-player", dataMgr.UserName);
        Assert.Equal(3, dataMgr.TipCount);
        Assert.Equal(0, dataMgr.WinAllCount);
        Assert.Equal("pointgame24", dataMgr.appID);
        Assert.Equal(3, dataMgr.passGateIndex[0]);
        Assert.Equal(2, dataMgr.PassAllCount);
        Assert.Equal(2, (int)ServerData("login-player")["passtimes"]);
    }

    [Fact]
    public void PassGateUploadsThePassCount()
    {
        PointGameDataMgr dataMgr = Login("pass-player");
        dataMgr.curZJIndex = 1;
        dataMgr.curGateIndex = 1;
        dataMgr.PassGate();
        Assert.Equal(1, (int)ServerData("pass-player")["passtimes"]);
    }

    [Fact]
    public void UseTipFromServerSpendsTipsAndShowsTheMessageWhenNoneAreLeft()
    {
        PointGameDataMgr dataMgr = Login("tip-player");
        int used = 0;
        for (int i = 0; i < 3; i++)
        {
            dataMgr.UseTipFromServer(() => used++);
        }
        Assert.Equal(3, used);
        Assert.Equal(0, dataMgr.TipCount);

        // The stub answers the fourth call with code 400, so the callback count stays 3 and the
        // stub's message reaches the console through Debug.Log.
        string shown = Shown(() => dataMgr.UseTipFromServer(() => used++));
        Assert.Equal(3, used);
        Assert.Equal(0, dataMgr.TipCount);
        Assert.Contains("提示次数已用完", shown);
    }

    [Fact]
    public void WatchAdvFromServerGivesATip()
    {
        PointGameDataMgr dataMgr = Login("adv-player");
        bool called = false;
        dataMgr.WatchAdvFromServer(() => called = true);
        Assert.True(called);
        Assert.Equal(4, dataMgr.TipCount);
    }

    [Fact]
    public void AddWinCountAndUpdateWinCountToServerCountAWin()
    {
        PointGameDataMgr dataMgr = Login("win-player");
        dataMgr.AddWinCount();
        Assert.Equal(1, dataMgr.WinAllCount);
        bool called = false;
        dataMgr.UpdateWinCountToServer(() => called = true);
        Assert.True(called);
        Assert.Equal(1, dataMgr.WinAllCount);
        Assert.Equal(1, (int)ServerData("win-player")["wintimes"]);
    }

    [Fact]
    public void LoginTimeoutGoesToTheLoginSceneAndAnUnreachableServerIsShown()
    {
        // An empty token gets code 403 from the stub; the expected LoadScene 0 is the UnityEngine
        // stub's log of GameType.LoginScene.
        string shown = Shown(() => Login(""));
        Assert.True(UserAccountMgr.Instance.isLoginOutTime);
        Assert.Contains("LoadScene 0", shown);

        string serverURL = WebURL.ServerURL;
        // Nothing listens on a freshly probed port, so the connection is refused and that
        // exception text becomes the request error NetWork shows.
        WebURL.ServerURL = "http://localhost:" + FreePort();
        try
        {
            shown = Shown(() => Login("offline-player"));
        }
        finally
        {
            WebURL.ServerURL = serverURL;
        }
        Assert.False(UserAccountMgr.Instance.isLoginOutTime);
        Assert.Contains("refused", shown);
    }
}
