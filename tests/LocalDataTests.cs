/*
 * Checks PointGameDataMgr's local data without a server: the shipped level data read at Start, tip
 * lookup, gate progress saved in PlayerPrefs and the sorted parameter dictionary. The manager is a
 * singleton, so state set here carries over to other tests.
 */
using System.IO;
using UnityEngine;
using Xunit;

// 数据管理器是全局单例，测试依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocalDataTests
{
    private readonly PointGameDataMgr dataMgr = UnitySingleton<PointGameDataMgr>.Instance;

    [Fact]
    public void StartReadsTheShippedDataAndGetTipGivesTheCurrentGate()
    {
        Assert.True(File.Exists(Application.persistentDataPath + "/GameData.data"));
        Assert.NotNull(dataMgr.onlineData);
        dataMgr.curZJIndex = 2;
        dataMgr.curGateIndex = 3;
        Assert.Equal("2 5 6 6：6-6*(2-5)=24", dataMgr.GetTip());

        Assert.Null(dataMgr.ReadData("missing.data"));
        File.WriteAllText(Application.persistentDataPath + "/bad.data", "not a data file");
        Assert.Null(dataMgr.ReadData("bad.data"));
    }

    [Fact]
    public void PassGateMovesTheProgressOnlyFromTheNextGateAndSavesIt()
    {
        dataMgr.curZJIndex = 3;
        // passGateIndex[2] holds chapter 3's next gate to pass and is saved as ZJ2; gate 2 equals
        // it so is not yet passed, passing moves it to 3, and passing the same gate again changes
        // nothing.
        dataMgr.passGateIndex[2] = 2;
        dataMgr.curGateIndex = 2;
        int passAllCount = dataMgr.PassAllCount;
        Assert.False(dataMgr.GetCurrentGateIsPass());

        dataMgr.PassGate();
        Assert.True(dataMgr.GetCurrentGateIsPass());
        Assert.Equal(3, dataMgr.passGateIndex[2]);
        Assert.Equal(3, PlayerPrefs.GetInt("ZJ2", 1));
        Assert.Equal(passAllCount + 1, dataMgr.PassAllCount);

        dataMgr.PassGate();
        Assert.Equal(3, dataMgr.passGateIndex[2]);
        Assert.Equal(passAllCount + 1, dataMgr.PassAllCount);
    }

    [Fact]
    public void GetDictionaryStringSortsAToZAndRefusesUnequalCounts()
    {
        Assert.Equal(new[] { "device", "isadult", "ptype" },
            dataMgr.GetDictionaryString(new[] { "ptype", "isadult", "device" }, new[] { "24", "true", "d" }).Keys);
        Assert.Null(dataMgr.GetDictionaryString(new[] { "ptype", "isadult" }, new[] { "24" }));
    }
}
