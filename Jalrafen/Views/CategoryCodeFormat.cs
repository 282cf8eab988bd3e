namespace Silverlight.Views
{
    /// <summary>
    /// 公用文件分类：CategoryCode 中各级分类选项之间的分隔符（各页面按 '|' 拆分）
    /// </summary>
    public static class CategoryCodeFormat
    {
        public const string LevelSeparator = "|";
    }
}
