/*
 * Checks the rank lists and the adult-status calls of PointGameDataMgr against the GameServer
 * stub. The stub is shared by this class's tests, so players logged in by one test stay on the
 * server for the others. The last test covers the error paths: code 403 sends the player to the
 * login scene, while another code only shows the server's message.
 */
using Xunit;
using static ServerFixture;

public class RankAndFCMTests : IClassFixture<ServerFixture>
{
    [Fact]
    public void UpdatePassPHBRankRanksByPassesAndGivesTheCallersPlace()
    {
        // Login uploads each local pass count, so the stub holds pass-b 3, pass-c 2, pass-a 1 and
        // should report pass-a's place as 3.
        Login("pass-b", 3);
        Login("pass-c", 2);
        PointGameDataMgr dataMgr = Login("pass-a", 1);
        string place = null;
        dataMgr.UpdatePassPHBRank(rank => place = rank);
        Assert.Equal("3", place);
        Assert.Equal(new[] { "pass-b", "pass-c", "pass-a" }, dataMgr.passRanks.ConvertAll(r => r.userName));
        Assert.Equal(new[] { 3, 2, 1 }, dataMgr.passRanks.ConvertAll(r => r.passCount));
        Assert.Equal(new[] { 1, 2, 3 }, dataMgr.passRanks.ConvertAll(r => r.rankIndex));
    }

    [Fact]
    public void UpdateVectorPHBRankRanksByWinsAndGivesTheCallersPlace()
    {
        Login("win-b", 3);
        // A null callback is accepted; each call adds one win on the server, giving win-a 2 and
        // win-c 1.
        Login("win-c").UpdateWinCountToServer(null);
        PointGameDataMgr dataMgr = Login("win-a");
        dataMgr.UpdateWinCountToServer(null);
        dataMgr.UpdateWinCountToServer(null);
        string place = null;
        dataMgr.UpdateVectorPHBRank(rank => place = rank);
        Assert.Equal("1", place);
        Assert.Equal(new[] { "win-a", "win-c" }, dataMgr.vectorRanks.GetRange(0, 2).ConvertAll(r => r.userName));
        // In this list Rank.passCount carries the win count.
        Assert.Equal(new[] { 2, 1 }, dataMgr.vectorRanks.GetRange(0, 2).ConvertAll(r => r.passCount));
    }

    [Fact]
    public void GetUserIsAdultReadsTheServersState()
    {
        PointGameDataMgr dataMgr = Login("young-player");
        // Set locally first so the test can see the server's false, the stub's default for a new
        // player, replace it.
        dataMgr.IsAdult = true;
        bool? called = null;
        dataMgr.GetUserIsAdult(isAdult => called = isAdult);
        Assert.False(dataMgr.IsAdult);
        Assert.False(called);
    }

    [Fact]
    public void SetUserIsAdultIsReadBackByGetUserIsAdult()
    {
        PointGameDataMgr dataMgr = Login("adult-player");
        bool? called = null;
        dataMgr.SetUserIsAdult("openid-1", true, true, isAdult => called = isAdult);
        Assert.True(called);
        dataMgr.GetUserIsAdult(null);
        Assert.True(dataMgr.IsAdult);
    }

    [Fact]
    public void ErrorActionGoesToTheLoginSceneOn403AndShowsOtherMessages()
    {
        PointGameDataMgr dataMgr = Login("");
        // Login("") already hit a 403; clearing the flag makes sure GetUserIsAdult sets it again.
        UserAccountMgr.Instance.isLoginOutTime = false;
        string shown = Shown(() => dataMgr.GetUserIsAdult(null));
        Assert.True(UserAccountMgr.Instance.isLoginOutTime);
        Assert.Contains("LoadScene 0", shown);
        Assert.Contains("登陆超时", shown);

        dataMgr = Login("fcm-player");
        string serverURL = WebURL.ServerURL;
        // The stub still receives /old/... under its prefix but knows no such route, answering
        // HTTP 200 with code 404 in the body, so the message shows while isLoginOutTime stays
        // false.
        WebURL.ServerURL = serverURL + "/old";
        try
        {
            shown = Shown(() => dataMgr.SetUserIsAdult("openid-2", true, false, null));
        }
        finally
        {
            WebURL.ServerURL = serverURL;
        }
        Assert.False(UserAccountMgr.Instance.isLoginOutTime);
        Assert.Contains("没有这个接口", shown);
    }
}
