/*
 * Carries a footer's current page number, page total and tag.
 */
namespace SilverlightPrint
{
    public class FooterModel
    {
        public int CurrentPageNumber { get; set; }

        public int TotalPageCount { get; set; }

        public object TagData { get; set; }
    }
}
