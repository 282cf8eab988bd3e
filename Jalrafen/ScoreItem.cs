namespace Jalrafen
{
    /// <summary>
    /// 部门积分排行列表项
    /// </summary>
    public class ScoreItem
    {
        public string tjsw { get; set; }
        /// <summary>
        /// 积分，排序用
        /// </summary>
        public long fwl { get; set; }
    }
}
