namespace Beetle.Sl.EditorControl.Core
{
    /// <summary>
    /// View and Readonly make the text read-only; the others leave it editable, and Designer
    /// also shows the resize grips of the pictures. ReadAndWrite, Readonly and
    /// ReadAndWriteForFollow are the same states under the names the pages use.
    /// </summary>
    public enum EditorStatusEnum
    {
        Edit,
        Designer,
        View,
        ReadAndWrite = Designer,
        Readonly = View,
        ReadAndWriteForFollow = Edit
    }

    /// <summary>
    /// A control placed in the document (in an InlineUIContainer). RichTextBox.Xaml leaves such
    /// controls out, so the editor stores each one's Serialize result (ResString) in the document
    /// and hands it back to SetXaml when the document is loaded.
    /// </summary>
    public interface IEditorControl
    {
        void ResourceLoaded(Editor editorInst);

        bool HasResources();

        string ResString { get; }

        void Serialize();

        void SetXaml(string xaml);
    }
}
