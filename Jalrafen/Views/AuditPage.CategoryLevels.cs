/*
 * Fills the audit page's category-level area from the category picked in a combo box, and starts a
 * file query when a button is clicked. The selection handler reads the first matching category
 * from the domain context and sets up to five level rows. It sets the row labels first, then each
 * row's input from the category code, then preselects the blank option in each list, and finally
 * hides any input whose label is hidden. The handler also writes the shared matchingItems and
 * filterKey fields. The click handler only starts an asynchronous load, and the loaded data is
 * handled in OnLoadCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Browser;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using Beetle.Sl.EditorControl;
using System.Windows.Resources;
using Silverlight.Web;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// Turns the first category accepted by MatchesSelectedType into up to five label/input
        /// rows. CategoryName supplies the row captions. The '|'-separated parts of CategoryCode
        /// choose each row's input: a drop-down list, a free-text box, or nothing. Any exception
        /// not caught by an inner block hides the whole panel and is shown in a message box.
        /// </summary>
        private void cbx_gywjflsm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clears the shared matchingItems field at the start of every selection change.
                matchingItems = null;
                // Shows the panel at once. It is collapsed again later only when no category
                // matches or an exception reaches the outer catch.
                this.stackpanel_gyfl.Visibility = Visibility.Visible;
                String tt = "";
                String ts = "";
                String tj1 = "";
                String tj2 = "";
                String tj3 = "";
                String tj4 = "";
                String tj5 = "";

                // The query is deferred, so Count() and First() below each run it over wn_gyfls.
                // Only the first matching category is used, even when several match.
                IEnumerable<ResourceCategory> w = from c in domainService.wn_gyfls where MatchesSelectedType(c) select c;

                if (w.Count() > 0)
                {
                    // Level labels come from CategoryName split on single spaces. For example "A B
                    // C" gives three labels. With more than 5 parts the first five are shown.
                    tt = w.First().CategoryName.Replace("（", "").Trim();
                    // Stores the cleaned name, with every full-width opening parenthesis removed
                    // and the ends trimmed, in the shared filterKey field.
                    filterKey = tt;
                    // CategoryCode holds one part per level, separated by '|'. Within a part, the
                    // list options are separated by spaces. For example, "①Yes No||" gives level 1
                    // a list, levels 2 and 3 an empty part each, and no part at all for levels 4
                    // and 5.
                    ts = w.First().CategoryCode;

                    // Exactly one of these five blocks applies. Each block sets every label's
                    // visibility, so labels beyond the count are always collapsed.
                    if (tt.Split(' ').Length == 1)
                    {
                        this.LevelLabel1.Visibility = Visibility.Visible;
                        this.LevelLabel2.Visibility = Visibility.Collapsed;
                        this.LevelLabel3.Visibility = Visibility.Collapsed;
                        this.LevelLabel4.Visibility = Visibility.Collapsed;
                        this.LevelLabel5.Visibility = Visibility.Collapsed;
                        this.LevelLabel1.Text = tt.Split(' ')[0];
                    }

                    if (tt.Split(' ').Length == 2)
                    {
                        this.LevelLabel1.Visibility = Visibility.Visible;
                        this.LevelLabel2.Visibility = Visibility.Visible;
                        this.LevelLabel3.Visibility = Visibility.Collapsed;
                        this.LevelLabel4.Visibility = Visibility.Collapsed;
                        this.LevelLabel5.Visibility = Visibility.Collapsed;
                        this.LevelLabel1.Text = tt.Split(' ')[0];
                        this.LevelLabel2.Text = tt.Split(' ')[1];
                    }

                    if (tt.Split(' ').Length == 3)
                    {
                        this.LevelLabel1.Visibility = Visibility.Visible;
                        this.LevelLabel2.Visibility = Visibility.Visible;
                        this.LevelLabel3.Visibility = Visibility.Visible;
                        this.LevelLabel4.Visibility = Visibility.Collapsed;
                        this.LevelLabel5.Visibility = Visibility.Collapsed;
                        this.LevelLabel1.Text = tt.Split(' ')[0];
                        this.LevelLabel2.Text = tt.Split(' ')[1];
                        this.LevelLabel3.Text = tt.Split(' ')[2];
                    }

                    if (tt.Split(' ').Length == 4)
                    {
                        this.LevelLabel1.Visibility = Visibility.Visible;
                        this.LevelLabel2.Visibility = Visibility.Visible;
                        this.LevelLabel3.Visibility = Visibility.Visible;
                        this.LevelLabel4.Visibility = Visibility.Visible;
                        this.LevelLabel5.Visibility = Visibility.Collapsed;
                        this.LevelLabel1.Text = tt.Split(' ')[0];
                        this.LevelLabel2.Text = tt.Split(' ')[1];
                        this.LevelLabel3.Text = tt.Split(' ')[2];
                        this.LevelLabel4.Text = tt.Split(' ')[3];
                    }

                    if (tt.Split(' ').Length >= 5)
                    {
                        this.LevelLabel1.Visibility = Visibility.Visible;
                        this.LevelLabel2.Visibility = Visibility.Visible;
                        this.LevelLabel3.Visibility = Visibility.Visible;
                        this.LevelLabel4.Visibility = Visibility.Visible;
                        this.LevelLabel5.Visibility = Visibility.Visible;
                        this.LevelLabel1.Text = tt.Split(' ')[0];
                        this.LevelLabel2.Text = tt.Split(' ')[1];
                        this.LevelLabel3.Text = tt.Split(' ')[2];
                        this.LevelLabel4.Text = tt.Split(' ')[3];
                        this.LevelLabel5.Text = tt.Split(' ')[4];
                    }

                    // Level 1 uses part 0 of the code. A non-empty part shows a list and hides the
                    // text box. An empty part shows the text box instead. A missing part throws
                    // IndexOutOfRangeException, and a null code throws while splitting; either
                    // exception lands in the catch, which hides both controls.
                    try
                    {
                        tj1 = ts.Split('|')[0];
                        if (tj1 != "")
                        {
                            this.LevelCombo1.Visibility = Visibility.Visible;
                            this.LevelTextBox1.Visibility = Visibility.Collapsed;
                            // Items are cleared only on this branch, before the new options are
                            // added, so repeated selections do not pile up options.
                            this.LevelCombo1.Items.Clear();
                            // Removes the circled marks ① to ④ wherever they appear in the part,
                            // not only at its start. Any other marks stay in the option text.
                            tj1 = tj1.Replace("②", "");
                            tj1 = tj1.Replace("①", "");
                            tj1 = tj1.Replace("③", "");
                            tj1 = tj1.Replace("④", "");
                            tj1 = tj1.Trim();
                            // The blank first item is set up so that index 0 means no value has
                            // been chosen. Later steps select this index.
                            TextBlock tb1 = new TextBlock();
                            tb1.FontSize = 12;
                            tb1.Text = "";
                            this.LevelCombo1.Items.Add(tb1);
                            // Splits on single spaces. For example, "Yes No" adds the options
                            // "Yes" and "No" after the blank, while "Yes  No", with two spaces,
                            // also adds an empty option between them.
                            foreach (string sp in tj1.Split(' '))
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = sp;
                                this.LevelCombo1.Items.Add(tb);
                            }
                        }
                        else
                        {
                            this.LevelCombo1.Visibility = Visibility.Collapsed;
                            this.LevelTextBox1.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.LevelCombo1.Visibility = Visibility.Collapsed;
                        this.LevelTextBox1.Visibility = Visibility.Collapsed;
                    }

                    // Same handling as level 1, using code part 1. A code with no '|' fails here,
                    // so rows 2 to 5 lose both of their controls.
                    try
                    {
                        tj2 = ts.Split('|')[1];
                        if (tj2 != "")
                        {
                            this.LevelCombo2.Visibility = Visibility.Visible;
                            this.LevelTextBox2.Visibility = Visibility.Collapsed;
                            this.LevelCombo2.Items.Clear();
                            tj2 = tj2.Replace("②", "");
                            tj2 = tj2.Replace("①", "");
                            tj2 = tj2.Replace("③", "");
                            tj2 = tj2.Replace("④", "");
                            tj2 = tj2.Trim();
                            TextBlock tb1 = new TextBlock();
                            tb1.FontSize = 12;
                            tb1.Text = "";
                            this.LevelCombo2.Items.Add(tb1);
                            foreach (string sp in tj2.Split(' '))
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = sp;
                                this.LevelCombo2.Items.Add(tb);
                            }
                        }
                        else
                        {
                            this.LevelCombo2.Visibility = Visibility.Collapsed;
                            this.LevelTextBox2.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.LevelCombo2.Visibility = Visibility.Collapsed;
                        this.LevelTextBox2.Visibility = Visibility.Collapsed;
                    }

                    // Same handling for level 3, using code part 2.
                    try
                    {
                        tj3 = ts.Split('|')[2];
                        if (tj3 != "")
                        {
                            this.LevelCombo3.Visibility = Visibility.Visible;
                            this.LevelTextBox3.Visibility = Visibility.Collapsed;
                            this.LevelCombo3.Items.Clear();
                            tj3 = tj3.Replace("②", "");
                            tj3 = tj3.Replace("①", "");
                            tj3 = tj3.Replace("③", "");
                            tj3 = tj3.Replace("④", "");
                            tj3 = tj3.Trim();
                            TextBlock tb1 = new TextBlock();
                            tb1.FontSize = 12;
                            tb1.Text = "";
                            this.LevelCombo3.Items.Add(tb1);
                            foreach (string sp in tj3.Split(' '))
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = sp;
                                this.LevelCombo3.Items.Add(tb);
                            }
                        }
                        else
                        {
                            this.LevelCombo3.Visibility = Visibility.Collapsed;
                            this.LevelTextBox3.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.LevelCombo3.Visibility = Visibility.Collapsed;
                        this.LevelTextBox3.Visibility = Visibility.Collapsed;
                    }

                    // Same handling for level 4, using code part 3.
                    try
                    {
                        tj4 = ts.Split('|')[3];
                        if (tj4 != "")
                        {
                            this.LevelCombo4.Visibility = Visibility.Visible;
                            this.LevelTextBox4.Visibility = Visibility.Collapsed;
                            this.LevelCombo4.Items.Clear();
                            tj4 = tj4.Replace("②", "");
                            tj4 = tj4.Replace("①", "");
                            tj4 = tj4.Replace("③", "");
                            tj4 = tj4.Replace("④", "");
                            tj4 = tj4.Trim();
                            TextBlock tb1 = new TextBlock();
                            tb1.FontSize = 12;
                            tb1.Text = "";
                            this.LevelCombo4.Items.Add(tb1);
                            foreach (string sp in tj4.Split(' '))
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = sp;
                                this.LevelCombo4.Items.Add(tb);
                            }
                        }
                        else
                        {
                            this.LevelCombo4.Visibility = Visibility.Collapsed;
                            this.LevelTextBox4.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.LevelCombo4.Visibility = Visibility.Collapsed;
                        this.LevelTextBox4.Visibility = Visibility.Collapsed;
                    }

                    // Same handling for level 5, using code part 4. Any parts after the fifth are
                    // ignored.
                    try
                    {
                        tj5 = ts.Split('|')[4];
                        if (tj5 != "")
                        {
                            this.LevelCombo5.Visibility = Visibility.Visible;
                            this.LevelTextBox5.Visibility = Visibility.Collapsed;
                            this.LevelCombo5.Items.Clear();
                            tj5 = tj5.Replace("②", "");
                            tj5 = tj5.Replace("①", "");
                            tj5 = tj5.Replace("③", "");
                            tj5 = tj5.Replace("④", "");
                            tj5 = tj5.Trim();
                            TextBlock tb1 = new TextBlock();
                            tb1.FontSize = 12;
                            tb1.Text = "";
                            this.LevelCombo5.Items.Add(tb1);
                            foreach (string sp in tj5.Split(' '))
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = sp;
                                this.LevelCombo5.Items.Add(tb);
                            }
                        }
                        else
                        {
                            this.LevelCombo5.Visibility = Visibility.Collapsed;
                            this.LevelTextBox5.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.LevelCombo5.Visibility = Visibility.Collapsed;
                        this.LevelTextBox5.Visibility = Visibility.Collapsed;
                    }

                    // Selects the blank first option in each list. Each assignment has its own
                    // empty catch, so a failure on one list does not stop the others or reach the
                    // outer handler.
                    try
                    {
                        this.LevelCombo1.SelectedIndex = 0;
                    }
                    catch
                    {

                    }

                    try
                    {
                        this.LevelCombo2.SelectedIndex = 0;
                    }
                    catch
                    {

                    }

                    try
                    {
                        this.LevelCombo3.SelectedIndex = 0;
                    }
                    catch
                    {

                    }

                    try
                    {
                        this.LevelCombo4.SelectedIndex = 0;
                    }
                    catch
                    {

                    }

                    try
                    {
                        this.LevelCombo5.SelectedIndex = 0;
                    }
                    catch
                    {

                    }

                    // This final pass lets the label count override the code. For example, the
                    // name "A B" with the code "x|y|z" fills the level 3 list, but because label 3
                    // is collapsed, that list and its text box are hidden here. These checks must
                    // come after the code blocks, since those blocks set the controls visible.
                    if (this.LevelLabel1.Visibility != Visibility.Visible)
                    {
                        this.LevelCombo1.Visibility = Visibility.Collapsed;
                        this.LevelTextBox1.Visibility = Visibility.Collapsed;
                    }

                    if (this.LevelLabel2.Visibility != Visibility.Visible)
                    {
                        this.LevelCombo2.Visibility = Visibility.Collapsed;
                        this.LevelTextBox2.Visibility = Visibility.Collapsed;
                    }

                    if (this.LevelLabel3.Visibility != Visibility.Visible)
                    {
                        this.LevelCombo3.Visibility = Visibility.Collapsed;
                        this.LevelTextBox3.Visibility = Visibility.Collapsed;
                    }

                    if (this.LevelLabel4.Visibility != Visibility.Visible)
                    {
                        this.LevelCombo4.Visibility = Visibility.Collapsed;
                        this.LevelTextBox4.Visibility = Visibility.Collapsed;
                    }

                    if (this.LevelLabel5.Visibility != Visibility.Visible)
                    {
                        this.LevelCombo5.Visibility = Visibility.Collapsed;
                        this.LevelTextBox5.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // When no category matches the current selection, the whole level panel is
                    // hidden, and the labels and inputs keep their previous contents.
                    this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                // Hides the panel and shows the exception text in a message box with an OK button.
                this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                MessageBox.Show(ex.Message, "系统提示", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Starts the query for the audit file list. The page updates only once the load finishes.
        /// </summary>
        private void btn_cxsh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows a waiting message in the status text before the request is sent.
                QueryStatusText.Text = "正在查询，请稍等...";
                // The load is asynchronous. Loaded ResourceFile entities go into the domain
                // context, and the returned operation reports when the request ends.
                LoadOperation<ResourceFile> loadOp = domainService.Load(domainService.GetWn_gyzyfbQuery());
                // OnLoadCompleted runs when the operation finishes. Any exception thrown while
                // starting the load is swallowed by the empty catch below, and then the waiting
                // message stays in place.
                loadOp.Completed += new EventHandler(OnLoadCompleted);
            }
            catch
            {
            }
        }
    }
}
