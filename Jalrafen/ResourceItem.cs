/*
 * Holds one resource-list row as plain settable properties with no logic. The string members start
 * null, and the nullable int, bool and DateTime members can carry a missing value, so readers must
 * check HasValue before use.
 */
using System;
namespace Jalrafen
{
    /// <summary>
    /// 资源列表项，aa1..aa5 为 Remark 按 '|' 拆出的各级分类
    /// </summary>
    public class ResourceItem
    {
        public long ID { get; set; }
        public string aa1 { get; set; }
        public string aa2 { get; set; }
        public string aa3 { get; set; }
        public string aa4 { get; set; }
        public string aa5 { get; set; }
        public string fbyh { get; set; }
        public string fileurl { get; set; }
        public int? lbid { get; set; }
        public bool? sfsh { get; set; }
        public string shyhm { get; set; }
        public DateTime? sj { get; set; }
        public string sqyhm { get; set; }
        public string yswjm { get; set; }
        public string sqbm { get; set; }
        public int? xzjf { get; set; }
        public int? schz { get; set; }
        public int? sctc { get; set; }
    }
}
