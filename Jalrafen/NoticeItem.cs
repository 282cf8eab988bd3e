namespace Jalrafen
{
    /// <summary>
    /// 公告列表项
    /// </summary>
    public class NoticeItem
    {
        public long ID { get; set; }
        /// <summary>
        /// 列表中显示的标题（过长时截断）
        /// </summary>
        public string ggbt { get; set; }
        /// <summary>
        /// 完整标题
        /// </summary>
        public string bt { get; set; }
        /// <summary>
        /// 公告内容
        /// </summary>
        public string nr { get; set; }
        /// <summary>
        /// 公告时间
        /// </summary>
        public string ggsj { get; set; }
    }
}
