/*
 * Shows whatever collection the host assigns to FontFamilyNames in fontList and reports each
 * change of its selection. fontList_SelectionChanged copies the selected FontFamilyInfo into Value
 * and then raises SelectedValue, even when the selection has become empty and Value is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Beetle.Sl.EditorControl.Controls
{
    /// <summary>
    /// Lists FontFamilyNames; choosing one sets Value and raises SelectedValue.
    /// </summary>
    public partial class FontFamilySelectPanel : UserControl
    {
        private ObservableCollection<FontFamilyInfo> _fontFamilyNames;

        public FontFamilySelectPanel()
        {
            InitializeComponent();
        }

        public event EventHandler SelectedValue;

        public ObservableCollection<FontFamilyInfo> FontFamilyNames
        {
            get { return _fontFamilyNames; }
            // Keeps the field and fontList.ItemsSource the same object. Assigning a new collection
            // replaces the list's items, while additions to an assigned ObservableCollection show
            // without reassigning it.
            set
            {
                _fontFamilyNames = value;
                fontList.ItemsSource = value;
            }
        }

        /// <summary>
        /// Null when the list holds no selection.
        /// </summary>
        public FontFamilyInfo Value { get; private set; }

        private void fontList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Value = fontList.SelectedItem as FontFamilyInfo;
            if (SelectedValue != null)
            {
                SelectedValue(this, EventArgs.Empty);
            }
        }
    }
}
