namespace Jalrafen
{
    /// <summary>
    /// 用户贡献榜列表项
    /// </summary>
    public class RankingItem
    {
        public string tjsw { get; set; }
    }
}
