namespace Beetle.Sl.EditorControl.Controls
{
    /// <summary>
    /// A font offered by the font list: Name is the family name applied to the text, Description
    /// the text shown for it.
    /// </summary>
    public class FontFamilyInfo
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
