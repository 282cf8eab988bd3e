namespace Jalrafen
{
    /// <summary>
    /// 网站统计列表项
    /// </summary>
    public class StatisticItem
    {
        public string tjsw { get; set; }
    }
}
