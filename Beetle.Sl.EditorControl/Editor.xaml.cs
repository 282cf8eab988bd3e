/*
 * Hosts the rich-text editor. The constructor finds every concrete [ToolBarItem] type by
 * reflection, loads each one with this editor and adds a button for it, then sets the status,
 * which refreshes every item. Status changes, selection changes and loads all end in
 * UpdateToolBar, which calls UpdateVisual on each item. GetXaml briefly replaces each picture with
 * a marker Run so that RichTextBox.Xaml keeps it, then puts the picture back. SetXaml turns marker
 * Runs back into DocImage containers, and OpenLocalFile and SaveAsLocalFile move that same text to
 * and from a local file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Beetle.Sl.EditorControl.Controls;
using Beetle.Sl.EditorControl.Converters;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl
{
    /// <summary>
    /// A RichTextBox under a toolbar holding one button for each [ToolBarItem] class of this
    /// assembly. The items act on the text through ExecuteCommand and read it through
    /// RichTextBoxInst.
    /// </summary>
    public partial class Editor : UserControl
    {
        /// <summary>
        /// RichTextBox.Xaml leaves InlineUIContainers out, so in the document XAML a picture stands
        /// as a Run "[DocImage|width|height|Base64 bytes]".
        /// </summary>
        private const string ImagePrefix = "[DocImage|";
        /// <summary>
        /// SetXaml treats a Run as a picture only when it both starts with ImagePrefix and ends
        /// with this. Its Split('|') needs the width, height and resource text to contain no '|'.
        /// </summary>
        private const string ImageSuffix = "]";
        /// <summary>
        /// Shared by the open and save dialogs, so saved files appear again when opening.
        /// </summary>
        private const string FileFilter = "XAML (*.xaml)|*.xaml";

        /// <summary>
        /// Read-only state is not stored here; the EditorStatus setter derives it into
        /// richTextBox.IsReadOnly.
        /// </summary>
        private EditorStatusEnum _editorStatus;
        /// <summary>
        /// Every created item is kept here so that UpdateToolBar can reach it later.
        /// </summary>
        private readonly ToolBarGroup _toolBar = new ToolBarGroup();
        /// <summary>
        /// One converter serves every opacity binding; each binding passes its own opacities as
        /// ConverterParameter.
        /// </summary>
        private readonly BooleanToOpacityConverter _opacityConverter = new BooleanToOpacityConverter();

        public Editor()
        {
            InitializeComponent();

            // Default font list. The setter is public, so a host can replace it before the font
            // list is first opened.
            FontFamilyNames = new ObservableCollection<FontFamilyInfo>
            {
                new FontFamilyInfo { Name = "SimSun", Description = "宋体" },
                new FontFamilyInfo { Name = "SimHei", Description = "黑体" },
                new FontFamilyInfo { Name = "KaiTi", Description = "楷体" },
                new FontFamilyInfo { Name = "Microsoft YaHei", Description = "微软雅黑" },
                new FontFamilyInfo { Name = "Arial", Description = "Arial" },
                new FontFamilyInfo { Name = "Times New Roman", Description = "Times New Roman" },
                new FontFamilyInfo { Name = "Courier New", Description = "Courier New" },
                new FontFamilyInfo { Name = "Verdana", Description = "Verdana" }
            };

            // Buttons appear in the order GetTypes returns the types.
            foreach (Type type in typeof(Editor).Assembly.GetTypes())
            {
                // With inherit false the attribute must sit on the class itself, so a subclass of
                // an attributed class is not picked up through inheritance.
                if (!type.IsAbstract && type.GetCustomAttributes(typeof(ToolBarItemAttribute), false).Length > 0)
                {
                    // Needs a public parameterless constructor. The cast throws if an attributed
                    // type does not derive from ToolBarItem.
                    ToolBarItem item = (ToolBarItem)Activator.CreateInstance(type);
                    // The item receives this editor before its button is built from it.
                    item.Load(this);
                    _toolBar.Items.Add(item);
                    toolBarPanel.Children.Add(CreateToolBarButton(item));
                }
            }

            // Set last, after every item is in _toolBar. The setter raises EditorStatusChanged and
            // runs UpdateToolBar, so each item gets its first UpdateVisual here.
            EditorStatus = EditorStatusEnum.Designer;
        }

        public event EventHandler EditorStatusChanged;

        public RichTextBox RichTextBoxInst
        {
            get { return richTextBox; }
        }

        /// <summary>
        /// The fonts the font list offers; read when that list is first opened.
        /// </summary>
        public ObservableCollection<FontFamilyInfo> FontFamilyNames { get; set; }

        /// <summary>
        /// View (Readonly) makes the text read-only; Designer (ReadAndWrite) also shows the
        /// pictures' resize grips.
        /// </summary>
        public EditorStatusEnum EditorStatus
        {
            get { return _editorStatus; }
            set
            {
                _editorStatus = value;
                // Only View is read-only; Edit and Designer both leave the text editable.
                richTextBox.IsReadOnly = value == EditorStatusEnum.View;
                // Runs on every assignment, even when the value does not change.
                OnEditorStatusChanged();
            }
        }

        public string Xaml
        {
            get { return GetXaml(); }
            set { SetXaml(value); }
        }

        /// <summary>
        /// The document with its pictures, or an empty string when it holds no text and no
        /// picture.
        /// </summary>
        public string GetXaml()
        {
            // Each picture is swapped for its Run while the Xaml is read, then put back.
            List<Action> restore = new List<Action>();
            foreach (IList<Inline> inlines in GetInlineCollections())
            {
                // Each swap keeps the collection's count, so i stays valid across replacements.
                for (int i = 0; i < inlines.Count; i++)
                {
                    InlineUIContainer container = inlines[i] as InlineUIContainer;
                    IEditorControl control = container == null ? null : container.Child as IEditorControl;
                    // A container whose child is not an IEditorControl, or has no resources, is
                    // left as it is, and RichTextBox.Xaml drops it.
                    if (control != null && control.HasResources())
                    {
                        // Must run before ResString is read.
                        control.Serialize();
                        // The cast assumes every IEditorControl placed in the document is a
                        // FrameworkElement.
                        FrameworkElement element = (FrameworkElement)container.Child;
                        inlines.RemoveAt(i);
                        // For width 120, height 80 and ResString "abc" this writes
                        // "[DocImage|120|80|abc]". InvariantCulture keeps 120.5 as "120.5", which
                        // the invariant double.Parse in SetXaml reads back.
                        inlines.Insert(i, new Run() { Text = string.Format(CultureInfo.InvariantCulture, "{0}{1}|{2}|{3}{4}", ImagePrefix, element.Width, element.Height, control.ResString, ImageSuffix) });

                        // These are copies because a C# for loop has one shared i; a lambda that
                        // captured i would see its final value.
                        IList<Inline> target = inlines;
                        int index = i;
                        restore.Add(() =>
                        {
                            target.RemoveAt(index);
                            target.Insert(index, container);
                        });
                    }
                }
            }

            // Pictures are marker Runs at this point, so they count as text. The InlineUIContainer
            // check catches containers that were not swapped. A document of blank paragraphs only
            // yields "".
            bool hasContent = GetInlineCollections().Any(inlines => inlines.OfType<Run>().Any(run => !string.IsNullOrWhiteSpace(run.Text)) || inlines.OfType<InlineUIContainer>().Any());
            // Read while the pictures are still Runs, so their markers are part of the XAML.
            string xaml = hasContent ? richTextBox.Xaml : string.Empty;
            // Putting each container back at its recorded index works because every swap kept the
            // counts unchanged.
            foreach (Action action in restore)
            {
                action();
            }
            return xaml;
        }

        /// <summary>
        /// Loads a document written by GetXaml; null or empty clears the editor.
        /// </summary>
        public void SetXaml(string xaml)
        {
            // Cleared first, so null or empty input leaves an empty document.
            richTextBox.Blocks.Clear();
            if (!string.IsNullOrEmpty(xaml))
            {
                richTextBox.Xaml = xaml;
                foreach (IList<Inline> inlines in GetInlineCollections())
                {
                    for (int i = 0; i < inlines.Count; i++)
                    {
                        Run run = inlines[i] as Run;
                        // Text that starts with the prefix but does not end with "]" stays
                        // ordinary text.
                        if (run != null && run.Text.StartsWith(ImagePrefix) && run.Text.EndsWith(ImageSuffix))
                        {
                            // "[DocImage|120|80|abc]" loses its 10-character prefix and
                            // 1-character suffix, leaving "120|80|abc", which splits into "120",
                            // "80" and "abc".
                            string[] parts = run.Text.Substring(ImagePrefix.Length, run.Text.Length - ImagePrefix.Length - ImageSuffix.Length).Split('|');
                            // A DocImage is built for every marker, whichever IEditorControl wrote
                            // it.
                            DocImage image = new DocImage();
                            image.Width = double.Parse(parts[0], CultureInfo.InvariantCulture);
                            image.Height = double.Parse(parts[1], CultureInfo.InvariantCulture);
                            // The resource is set before ResourceLoaded hands the image to this
                            // editor.
                            image.SetXaml(parts[2]);
                            image.ResourceLoaded(this);
                            // The count stays the same, and the new container is not a Run, so the
                            // loop neither skips nor revisits it.
                            inlines.RemoveAt(i);
                            inlines.Insert(i, new InlineUIContainer() { Child = image });
                        }
                    }
                }
            }
            // Lets the toolbar and the new pictures' grips follow the current status.
            OnEditorStatusChanged();
        }

        /// <summary>
        /// Carries out a toolbar command. SetFontStyle takes { dependency property, value } and
        /// applies it to the selection; the other commands take no argument.
        /// </summary>
        public void ExecuteCommand(string commandText, object arg)
        {
            // Unknown command text does nothing here apart from focusing the text box.
            switch (commandText)
            {
                case "SetFontStyle":
                    // arg must be a two-element object[] whose first element is a
                    // DependencyProperty; anything else throws.
                    object[] style = (object[])arg;
                    richTextBox.Selection.ApplyPropertyValue((DependencyProperty)style[0], style[1]);
                    break;
                case "InsertImage":
                    InsertImage();
                    break;
                case "OpenLocalFile":
                    OpenLocalFile();
                    break;
                case "SaveAsLocalFile":
                    SaveAsLocalFile();
                    break;
                case "EditorStatus":
                    // Toggles between read-only and editable. From Edit it goes to View, and
                    // toggling back gives Designer rather than Edit.
                    EditorStatus = richTextBox.IsReadOnly ? EditorStatusEnum.Designer : EditorStatusEnum.View;
                    break;
            }
            // Returns focus to the text so the selection stays usable after a toolbar click.
            richTextBox.Focus();
        }

        private void InsertImage()
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = "Image (*.jpg;*.png)|*.jpg;*.jpeg;*.png" };
            // ShowDialog returns bool?, and comparing with true treats both a cancel and null as
            // no choice.
            if (dialog.ShowDialog() == true)
            {
                byte[] bytes;
                // The loop is needed because Read may return fewer bytes than asked. An early end
                // of stream stops it and leaves the remaining bytes zero.
                using (Stream stream = dialog.File.OpenRead())
                {
                    bytes = new byte[stream.Length];
                    int read = 0;
                    while (read < bytes.Length)
                    {
                        int count = stream.Read(bytes, read, bytes.Length - read);
                        if (count == 0)
                        {
                            break;
                        }
                        read += count;
                    }
                }

                DocImage image = new DocImage();
                // Each inserted picture gets a fresh Guid string as its name.
                image.SetBytes(Guid.NewGuid().ToString(), bytes);
                image.ResourceLoaded(this);
                // Inserting through Selection replaces any selected content with the picture.
                richTextBox.Selection.Insert(new InlineUIContainer() { Child = image });
                // The new picture's grip follows the current status.
                OnEditorStatusChanged();
            }
        }

        private void OpenLocalFile()
        {
            OpenFileDialog dialog = new OpenFileDialog() { Filter = FileFilter };
            if (dialog.ShowDialog() == true)
            {
                using (StreamReader reader = dialog.File.OpenText())
                {
                    // The file text goes to SetXaml unchanged, so it must be in the form GetXaml
                    // writes.
                    SetXaml(reader.ReadToEnd());
                }
            }
        }

        private void SaveAsLocalFile()
        {
            SaveFileDialog dialog = new SaveFileDialog() { Filter = FileFilter, DefaultExt = "xaml" };
            if (dialog.ShowDialog() == true)
            {
                // Disposing the writer flushes it and closes the file stream.
                using (StreamWriter writer = new StreamWriter(dialog.OpenFile()))
                {
                    writer.Write(GetXaml());
                }
            }
        }

        private void OnEditorStatusChanged()
        {
            // Handlers run before the toolbar items are refreshed.
            if (EditorStatusChanged != null)
            {
                EditorStatusChanged(this, EventArgs.Empty);
            }
            UpdateToolBar();
        }

        private void UpdateToolBar()
        {
            foreach (IToolBarItem item in _toolBar.Items)
            {
                item.UpdateVisual();
            }
        }

        /// <summary>
        /// Lets items show the formatting at the new caret or selection.
        /// </summary>
        private void richTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateToolBar();
        }

        /// <summary>
        /// The inlines of each paragraph. The RichTextBox keeps formatting on Runs, so pictures
        /// sit directly in a paragraph.
        /// </summary>
        private List<IList<Inline>> GetInlineCollections()
        {
            // Only Paragraph blocks are scanned; the inlines of other block types are skipped by
            // both GetXaml and SetXaml.
            List<IList<Inline>> result = new List<IList<Inline>>();
            foreach (Block block in richTextBox.Blocks)
            {
                Paragraph paragraph = block as Paragraph;
                if (paragraph != null)
                {
                    result.Add(paragraph.Inlines);
                }
            }
            return result;
        }

        /// <summary>
        /// The item's Content as a button running its Command; a pressed item is highlighted and a
        /// disabled one faded. A DropDownButton item gets an arrow running PopupCommand and a popup
        /// of its PopupContent that opens with IsOpenPopup.
        /// </summary>
        private UIElement CreateToolBarButton(IToolBarItem item)
        {
            // The bindings below name properties IToolBarItem does not declare; they resolve on
            // the item's runtime type.
            Grid grid = new Grid() { DataContext = item, Margin = new Thickness(1) };
            // Added first, so it lies behind the buttons.
            Rectangle highlight = new Rectangle() { Fill = new SolidColorBrush(Colors.Orange) };
            highlight.SetBinding(UIElement.OpacityProperty, new Binding("IsSelected") { Converter = _opacityConverter, ConverterParameter = "0.5-0" });
            grid.Children.Add(highlight);

            StackPanel panel = new StackPanel() { Orientation = Orientation.Horizontal };
            // Fading the panel fades the main button and the arrow together.
            panel.SetBinding(UIElement.OpacityProperty, new Binding("IsEnabled") { Converter = _opacityConverter, ConverterParameter = "1-0.3" });
            if (item.ToolBarItemVisualType == ToolBarItemVisualTypeEnum.DropDownButton)
            {
                // Placed ahead of the buttons in the panel and offset 24 downwards, below the
                // button row.
                Popup popup = new Popup() { Child = item.PopupContent, VerticalOffset = 24 };
                // The item opens and closes the popup by changing IsOpenPopup.
                popup.SetBinding(Popup.IsOpenProperty, new Binding("IsOpenPopup"));
                panel.Children.Add(popup);
            }

            // Through Command the button's enabled state follows the item's CanExecute.
            Button button = new Button() { Content = item.Content, Command = item.Command };
            button.SetBinding(ToolTipService.ToolTipProperty, new Binding("ToolTip"));
            panel.Children.Add(button);
            if (item.ToolBarItemVisualType == ToolBarItemVisualTypeEnum.DropDownButton)
            {
                // The arrow sits after the main button and runs only PopupCommand.
                panel.Children.Add(new Button() { Content = "▼", Command = item.PopupCommand });
            }
            grid.Children.Add(panel);
            return grid;
        }
    }
}
