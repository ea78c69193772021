using System;

namespace PointGame24
{
    /// <summary>
    /// 关卡数据，保存在 StreamingAssets 中
    /// </summary>
    [Serializable]
    public class PointDataList
    {
        /// <summary>
        /// [章节, 关卡]
        /// </summary>
        public PointDataItem[,] pointDataitems;
    }

    /// <summary>
    /// 一个关卡
    /// </summary>
    [Serializable]
    public class PointDataItem
    {
        /// <summary>
        /// 提示
        /// </summary>
        public string tip;
    }
}
