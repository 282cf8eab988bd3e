using System.Windows;
using System.Windows.Input;

namespace Beetle.Sl.EditorControl.Core
{
    /// <summary>
    /// Button: Content runs Command. DropDownButton: Content runs Command and an arrow beside it
    /// runs PopupCommand, which opens PopupContent.
    /// </summary>
    public enum ToolBarItemVisualTypeEnum
    {
        Button,
        DropDownButton
    }

    /// <summary>
    /// What the editor's toolbar shows and calls on an item.
    /// </summary>
    public interface IToolBarItem
    {
        ICommand Command { get; }

        ICommand PopupCommand { get; }

        ToolBarItemVisualTypeEnum ToolBarItemVisualType { get; }

        UIElement Content { get; }

        UIElement PopupContent { get; }

        /// <summary>
        /// Brings the item's enabled and pressed state in line with the editor.
        /// </summary>
        void UpdateVisual();
    }
}
