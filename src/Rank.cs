namespace PointGame24
{
    /// <summary>
    /// 排行榜中的一条
    /// </summary>
    public class Rank
    {
        public int rankIndex;
        public string userName;
        /// <summary>
        /// 通关数（胜场榜中为胜场数）
        /// </summary>
        public int passCount;
        public string headUrl;
    }
}
