/*
 * Carries five string properties, bb1 to bb5, with no logic; any of them may stay null.
 */
namespace Jalrafen
{
    /// <summary>
    /// 资源列表的分类标题（最多五级）
    /// </summary>
    public class CategoryItem
    {
        public string bb1 { get; set; }
        public string bb2 { get; set; }
        public string bb3 { get; set; }
        public string bb4 { get; set; }
        public string bb5 { get; set; }
    }
}
