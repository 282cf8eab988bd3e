/*
 * Turns a category record from the domain context into a row of up to five labelled input fields,
 * and starts the load of resource records for a query. On a selection change, the first matching
 * record's name is split on spaces to fill the labels. Its code is split on '|' to give each field
 * either a combo box of choices or a free text box. The handler also clears matchingResources and
 * sets keyword for code elsewhere in CategoryPage. The query button only starts an asynchronous
 * load of ResourceFile rows and passes the result to OnQueryLoaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using Silverlight.Web;
using System.Linq;

namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        //------------------------------------------------显示栏目子栏目
        private void cbx_gywjflsm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception not caught by the inner per-field handlers lands in the outer catch,
            // which hides the whole field panel and shows the message.
            try
            {
                // Dropped before anything else so earlier matches are not reused for the new
                // category, even if the lookup below fails or finds nothing.
                matchingResources = null;
                this.stackpanel_gyfl.Visibility = Visibility.Visible;
                string ww11 = "";
                string ww2 = "";
                string ww3 = "";
                string ww4 = "";
                string ww5 = "";
                string ww6 = "";
                string ww7 = "";
                // Filters the entities already held in domainContext.wn_gyfls with
                // MatchesSelectedCategory; no server call happens here, so the result depends on
                // what has already been loaded.
                var q = domainContext.wn_gyfls.Where(MatchesSelectedCategory);
                // Only the first match is used; when nothing matches, the else branch hides the
                // panel.
                if (q.Count() > 0)
                {
                    // The name loses the literal prefix followed by CR LF, then surrounding
                    // whitespace. For example, a name of that prefix plus "A B C" becomes "A B C",
                    // which gives three labels below.
                    ww11 = q.First().CategoryName.Replace("同源资源\r\n", "").Trim();
                    // Also stored in the shared keyword field, so code elsewhere in the page sees
                    // the trimmed name.
                    keyword = ww11;
                    // The code holds one '|'-separated section per field; section n drives the
                    // combo or text box under label n.
                    ww2 = q.First().CategoryCode;

                    // Every label count changes the labels; more than five labels show the first
                    // five.
                    if (ww11.Split(' ').Length == 1)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Collapsed;
                        this.Category3Label.Visibility = Visibility.Collapsed;
                        this.Category4Label.Visibility = Visibility.Collapsed;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        // An empty or all-space name still splits into one element, so this branch
                        // also runs for an empty name and shows label 1 with empty text.
                        this.Category1Label.Text = ww11.Split(' ')[0];
                    }
                    if (ww11.Split(' ').Length == 2)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Collapsed;
                        this.Category4Label.Visibility = Visibility.Collapsed;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = ww11.Split(' ')[0];
                        this.Category2Label.Text = ww11.Split(' ')[1];
                    }

                    if (ww11.Split(' ').Length == 3)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Collapsed;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = ww11.Split(' ')[0];
                        this.Category2Label.Text = ww11.Split(' ')[1];
                        this.Category3Label.Text = ww11.Split(' ')[2];
                    }
                    if (ww11.Split(' ').Length == 4)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Visible;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = ww11.Split(' ')[0];
                        this.Category2Label.Text = ww11.Split(' ')[1];
                        this.Category3Label.Text = ww11.Split(' ')[2];
                        this.Category4Label.Text = ww11.Split(' ')[3];
                    }
                    // Names with six or more words land here, and words after the fifth are
                    // ignored.
                    if (ww11.Split(' ').Length >= 5)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Visible;
                        this.Category5Label.Visibility = Visibility.Visible;
                        this.Category1Label.Text = ww11.Split(' ')[0];
                        this.Category2Label.Text = ww11.Split(' ')[1];
                        this.Category3Label.Text = ww11.Split(' ')[2];
                        this.Category4Label.Text = ww11.Split(' ')[3];
                        this.Category5Label.Text = ww11.Split(' ')[4];
                    }
                    // Each of the five sections gets its own try, so a missing section only
                    // affects its own field. Split on a code with two sections gives indexes 0 and
                    // 1, and index 2 throws and hits that field's catch.
                    try
                    {
                        // A null CategoryCode throws here too, and the catch hides both of this
                        // field's controls.
                        ww3 = ww2.Split('|')[0];
                        // A non-empty section means a fixed list of choices, shown in the combo
                        // box; an empty section, as between "a||b", means free entry in the text
                        // box.
                        if (ww3 != "")
                        {
                            this.Category1ComboBox.Visibility = Visibility.Visible;
                            this.Category1TextBox.Visibility = Visibility.Collapsed;
                            // Cleared only on this branch; on the empty-section or catch branches
                            // the old items stay in the hidden combo box.
                            Category1ComboBox.Items.Clear();
                            // The circled digits one to four are removed wherever they occur, then
                            // the ends are trimmed, so "①x ②y" yields the choices "x" and "y".
                            ww3 = ww3.Replace("①", "");
                            ww3 = ww3.Replace("②", "");
                            ww3 = ww3.Replace("③", "");
                            ww3 = ww3.Replace("④", "");
                            ww3 = ww3.Trim();
                            // The placeholder item always sits at index 0, ahead of the real
                            // choices, so the later SelectedIndex = 0 lands on it rather than on a
                            // real value.
                            var tp1z = new TextBlock();
                            tp1z.FontSize = 12;
                            tp1z.Text = "请选择";
                            this.Category1ComboBox.Items.Add(tp1z);
                            // Split(' ') keeps empty entries, so two spaces in a row add an empty
                            // choice to the list.
                            foreach (var ps1 in ww3.Split(' '))
                            {
                                var tp1 = new TextBlock();
                                tp1.FontSize = 12;
                                tp1.Text = ps1;
                                this.Category1ComboBox.Items.Add(tp1);
                            }
                        }
                        else
                        {
                            // The combo box is hidden but not cleared here.
                            this.Category1ComboBox.Visibility = Visibility.Collapsed;
                            this.Category1TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        // Reached when the section index is past the end of the split, or the code
                        // is null; neither input is shown for this field.
                        this.Category1ComboBox.Visibility = Visibility.Collapsed;
                        this.Category1TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        // Same steps as field 1, applied to the second section and the second pair
                        // of controls.
                        ww4 = ww2.Split('|')[1];
                        if (ww4 != "")
                        {
                            this.Category2ComboBox.Visibility = Visibility.Visible;
                            this.Category2TextBox.Visibility = Visibility.Collapsed;
                            Category2ComboBox.Items.Clear();
                            ww4 = ww4.Replace("①", "");
                            ww4 = ww4.Replace("②", "");
                            ww4 = ww4.Replace("③", "");
                            ww4 = ww4.Replace("④", "");
                            ww4 = ww4.Trim();
                            var tp1z = new TextBlock();
                            tp1z.FontSize = 12;
                            tp1z.Text = "请选择";
                            this.Category2ComboBox.Items.Add(tp1z);
                            foreach (var ps1 in ww4.Split(' '))
                            {
                                var tp1 = new TextBlock();
                                tp1.FontSize = 12;
                                tp1.Text = ps1;
                                this.Category2ComboBox.Items.Add(tp1);
                            }
                        }
                        else
                        {
                            this.Category2ComboBox.Visibility = Visibility.Collapsed;
                            this.Category2TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category2ComboBox.Visibility = Visibility.Collapsed;
                        this.Category2TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        // Third section; a code with fewer than three sections throws and falls
                        // into the catch below.
                        ww5 = ww2.Split('|')[2];
                        if (ww5 != "")
                        {
                            this.Category3ComboBox.Visibility = Visibility.Visible;
                            this.Category3TextBox.Visibility = Visibility.Collapsed;
                            Category3ComboBox.Items.Clear();
                            ww5 = ww5.Replace("①", "");
                            ww5 = ww5.Replace("②", "");
                            ww5 = ww5.Replace("③", "");
                            ww5 = ww5.Replace("④", "");
                            ww5 = ww5.Trim();
                            var tp1z = new TextBlock();
                            tp1z.FontSize = 12;
                            tp1z.Text = "请选择";
                            this.Category3ComboBox.Items.Add(tp1z);
                            foreach (var ps1 in ww5.Split(' '))
                            {
                                var tp1 = new TextBlock();
                                tp1.FontSize = 12;
                                tp1.Text = ps1;
                                this.Category3ComboBox.Items.Add(tp1);
                            }
                        }
                        else
                        {
                            this.Category3ComboBox.Visibility = Visibility.Collapsed;
                            this.Category3TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category3ComboBox.Visibility = Visibility.Collapsed;
                        this.Category3TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        ww6 = ww2.Split('|')[3];
                        if (ww6 != "")
                        {
                            this.Category4ComboBox.Visibility = Visibility.Visible;
                            this.Category4TextBox.Visibility = Visibility.Collapsed;
                            Category4ComboBox.Items.Clear();
                            ww6 = ww6.Replace("①", "");
                            ww6 = ww6.Replace("②", "");
                            ww6 = ww6.Replace("③", "");
                            ww6 = ww6.Replace("④", "");
                            ww6 = ww6.Trim();
                            var tp1z = new TextBlock();
                            tp1z.FontSize = 12;
                            tp1z.Text = "请选择";
                            this.Category4ComboBox.Items.Add(tp1z);
                            foreach (var ps1 in ww6.Split(' '))
                            {
                                var tp1 = new TextBlock();
                                tp1.FontSize = 12;
                                tp1.Text = ps1;
                                this.Category4ComboBox.Items.Add(tp1);
                            }
                        }
                        else
                        {
                            this.Category4ComboBox.Visibility = Visibility.Collapsed;
                            this.Category4TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category4ComboBox.Visibility = Visibility.Collapsed;
                        this.Category4TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        // Fifth and last section; any sections after it are ignored, in the same
                        // way that words past the fifth in the name are.
                        ww7 = ww2.Split('|')[4];
                        if (ww7 != "")
                        {
                            this.Category5ComboBox.Visibility = Visibility.Visible;
                            this.Category5TextBox.Visibility = Visibility.Collapsed;
                            Category5ComboBox.Items.Clear();
                            ww7 = ww7.Replace("①", "");
                            ww7 = ww7.Replace("②", "");
                            ww7 = ww7.Replace("③", "");
                            ww7 = ww7.Replace("④", "");
                            ww7 = ww7.Trim();
                            var tp1z = new TextBlock();
                            tp1z.FontSize = 12;
                            tp1z.Text = "请选择";
                            this.Category5ComboBox.Items.Add(tp1z);
                            foreach (var ps1 in ww7.Split(' '))
                            {
                                var tp1 = new TextBlock();
                                tp1.FontSize = 12;
                                tp1.Text = ps1;
                                this.Category5ComboBox.Items.Add(tp1);
                            }
                        }
                        else
                        {
                            this.Category5ComboBox.Visibility = Visibility.Collapsed;
                            this.Category5TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category5ComboBox.Visibility = Visibility.Collapsed;
                        this.Category5TextBox.Visibility = Visibility.Collapsed;
                    }
                  

                    // Selects the placeholder in each combo box. Each call is guarded on its own,
                    // so a failure on one box does not stop the others.
                    try { this.Category1ComboBox.SelectedIndex = 0; }
                    catch { }
                    try { this.Category2ComboBox.SelectedIndex = 0; }
                    catch { }
                    try { this.Category3ComboBox.SelectedIndex = 0; }
                    catch { }
                    try { this.Category4ComboBox.SelectedIndex = 0; }
                    catch { }
                    try { this.Category5ComboBox.SelectedIndex = 0; }
                    catch { }

                    // Runs after the section handling so the label count has the final say. A name
                    // "A B" with code "x|y|z" shows two labels, and field 3's combo box, filled
                    // above, is hidden here.
                    if (this.Category1Label.Visibility != Visibility.Visible)
                    { this.Category1ComboBox.Visibility = Visibility.Collapsed; this.Category1TextBox.Visibility = Visibility.Collapsed; }
                    if (this.Category2Label.Visibility != Visibility.Visible)
                    { this.Category2ComboBox.Visibility = Visibility.Collapsed; this.Category2TextBox.Visibility = Visibility.Collapsed; }
                    if (this.Category3Label.Visibility != Visibility.Visible)
                    { this.Category3ComboBox.Visibility = Visibility.Collapsed; this.Category3TextBox.Visibility = Visibility.Collapsed; }
                    if (this.Category4Label.Visibility != Visibility.Visible)
                    { this.Category4ComboBox.Visibility = Visibility.Collapsed; this.Category4TextBox.Visibility = Visibility.Collapsed; }
                    if (this.Category5Label.Visibility != Visibility.Visible)
                    { this.Category5ComboBox.Visibility = Visibility.Collapsed; this.Category5TextBox.Visibility = Visibility.Collapsed; }

                }
                else
                {
                    // No record matched, so the whole field area is hidden; the labels and boxes
                    // keep whatever state they had before.
                    this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                // Any other failure hides the field panel and shows the exception message in a
                // dialog with an OK button.
                this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                MessageBox.Show(ex.Message, "错误", MessageBoxButton.OK);
            }
        }

        //------------------------------------------------查询按钮
        private void btn_cxsh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Status text shown while the load runs; it is not reset in this method.
                this.QueryProgressBlock.Text = "正在装载数据，请稍后。。。";
                // Load returns at once with a LoadOperation, and the rows arrive in domainContext
                // later.
                LoadOperation<ResourceFile> lo = domainContext.Load(domainContext.GetWn_gyzyfbQuery());
                // The handler is attached after Load returns. This still works because WCF RIA
                // Services raises Completed later on the calling UI thread, after this click
                // handler has finished.
                lo.Completed += OnQueryLoaded;
            }
            catch
            { }
        }
    }
}
