/*
 * Fills a classification page's filter panel from the domain service's category set and starts a
 * resource-file query. LoadCategoryFilters takes the first category that HasEmptyDescription
 * accepts and stores its ID and cleaned name in the page fields filterId and keyword. It turns the
 * space-separated name into up to five labels and the pipe-separated code into up to five level
 * inputs, each either a combo of options or a text box. It then calls btn_xzlph_Click, presets the
 * combo selections and hides any level whose label is not shown. btn_cxsh_Click starts an
 * asynchronous load of ResourceFile entities whose result goes to OnQueryLoaded, and
 * OnLevelSelectionChanged does nothing.
 */
namespace Silverlight.Views
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.ServiceModel.DomainServices.Client;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Data;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Silverlight.Web;

    public partial class ClassificationPage : Page
    {
        /// <summary>
        /// Builds the filter area from the first category that HasEmptyDescription accepts. The
        /// name field gives the labels and the code field gives the options for up to five levels.
        /// Any exception reaching the outer catch hides the panel and is shown to the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCategoryFilters()
        {
            // The inner try blocks below absorb failures for each level separately; only
            // exceptions outside them reach the outer catch, such as a null CategoryName or an
            // exception thrown while evaluating the filter over the set.
            try
            {
                // lastResults is cleared at the start of every rebuild, so results held from an
                // earlier load are dropped even when no category matches.
                this.lastResults = null;
                // The panel is shown up front and is collapsed again only in the no-match branch
                // or in the outer catch.
                this.stackpanel_gyfl.Visibility = Visibility.Visible;
                // str holds the cleaned name and str2 the raw code; str3, str4, str6, str7 and
                // str8 each hold one pipe-separated part of the code, for levels one to five in
                // that order.
                string str = "";
                string str2 = "";
                string str3 = "";
                string str4 = "";
                string str6 = "";
                string str7 = "";
                string str8 = "";
                // Reads the entities already present in the client-side set; nothing here loads
                // them, so an empty set leads straight to the no-match branch.
                EntitySet<ResourceCategory> categories = this.domainService.wn_gyfls;
                // source is a deferred LINQ query, so Count and each First call below evaluate the
                // filter over the set again; every First returns the same entity as long as the
                // set does not change between calls.
                IEnumerable<ResourceCategory> source = categories.Where(HasEmptyDescription);
                // A count of zero, including an empty set, sends control to the else branch that
                // collapses the panel.
                if (source.Count<ResourceCategory>() > 0)
                {
                    this.filterId = source.First<ResourceCategory>().ID;
                    // Every occurrence of the table string at 0xfd2 is replaced by the one at
                    // 0xfd8 before trimming, and the same cleaned text is kept in keyword and
                    // drives the labels below.
                    str = source.First<ResourceCategory>().CategoryName.Replace(StringTable.StringTable.GetString(0xfd2), StringTable.StringTable.GetString(0xfd8)).Trim();
                    this.keyword = str;
                    // str2 is not checked for null; if it is null, each Split below throws inside
                    // its own try, so all five levels end up with both combo and text box
                    // collapsed.
                    str2 = source.First<ResourceCategory>().CategoryCode;
                    // Labels are driven by the number of single-space parts in the name; more
                    // than five parts show the first five. Two spaces in a row produce an empty
                    // part, so "A  B" counts as three.
                    if (str.Split(new char[] { ' ' }).Length == 1)
                    {
                        // Example: the name "A" splits into one part, so only FilterLabel1 shows,
                        // with text "A"; an empty name also splits into one empty part and shows
                        // FilterLabel1 with no text.
                        this.FilterLabel1.Visibility = Visibility.Visible;
                        this.FilterLabel2.Visibility = Visibility.Collapsed;
                        this.FilterLabel3.Visibility = Visibility.Collapsed;
                        this.FilterLabel4.Visibility = Visibility.Collapsed;
                        this.FilterLabel5.Visibility = Visibility.Collapsed;
                        this.FilterLabel1.Text = str.Split(new char[] { ' ' })[0];
                    }
                    // The five tests cover disjoint counts, so exactly one branch runs; each sets
                    // all five label visibilities, so labels shown by an earlier call are hidden
                    // when the new name has fewer parts.
                    if (str.Split(new char[] { ' ' }).Length == 2)
                    {
                        this.FilterLabel1.Visibility = Visibility.Visible;
                        this.FilterLabel2.Visibility = Visibility.Visible;
                        this.FilterLabel3.Visibility = Visibility.Collapsed;
                        this.FilterLabel4.Visibility = Visibility.Collapsed;
                        this.FilterLabel5.Visibility = Visibility.Collapsed;
                        this.FilterLabel1.Text = str.Split(new char[] { ' ' })[0];
                        this.FilterLabel2.Text = str.Split(new char[] { ' ' })[1];
                    }
                    if (str.Split(new char[] { ' ' }).Length == 3)
                    {
                        this.FilterLabel1.Visibility = Visibility.Visible;
                        this.FilterLabel2.Visibility = Visibility.Visible;
                        this.FilterLabel3.Visibility = Visibility.Visible;
                        this.FilterLabel4.Visibility = Visibility.Collapsed;
                        this.FilterLabel5.Visibility = Visibility.Collapsed;
                        this.FilterLabel1.Text = str.Split(new char[] { ' ' })[0];
                        this.FilterLabel2.Text = str.Split(new char[] { ' ' })[1];
                        this.FilterLabel3.Text = str.Split(new char[] { ' ' })[2];
                    }
                    if (str.Split(new char[] { ' ' }).Length == 4)
                    {
                        this.FilterLabel1.Visibility = Visibility.Visible;
                        this.FilterLabel2.Visibility = Visibility.Visible;
                        this.FilterLabel3.Visibility = Visibility.Visible;
                        this.FilterLabel4.Visibility = Visibility.Visible;
                        this.FilterLabel5.Visibility = Visibility.Collapsed;
                        this.FilterLabel1.Text = str.Split(new char[] { ' ' })[0];
                        this.FilterLabel2.Text = str.Split(new char[] { ' ' })[1];
                        this.FilterLabel3.Text = str.Split(new char[] { ' ' })[2];
                        this.FilterLabel4.Text = str.Split(new char[] { ' ' })[3];
                    }
                    if (str.Split(new char[] { ' ' }).Length >= 5)
                    {
                        this.FilterLabel1.Visibility = Visibility.Visible;
                        this.FilterLabel2.Visibility = Visibility.Visible;
                        this.FilterLabel3.Visibility = Visibility.Visible;
                        this.FilterLabel4.Visibility = Visibility.Visible;
                        this.FilterLabel5.Visibility = Visibility.Visible;
                        this.FilterLabel1.Text = str.Split(new char[] { ' ' })[0];
                        this.FilterLabel2.Text = str.Split(new char[] { ' ' })[1];
                        this.FilterLabel3.Text = str.Split(new char[] { ' ' })[2];
                        this.FilterLabel4.Text = str.Split(new char[] { ' ' })[3];
                        this.FilterLabel5.Text = str.Split(new char[] { ' ' })[4];
                    }
                    // Each level has its own try, so a code with fewer pipe parts hides only the
                    // levels past its end. Example: the code "x y|z" fills level one with x and y
                    // and level two with z, while indexing parts [2] to [4] throws, so levels
                    // three to five have both combo and text box collapsed.
                    try
                    {
                        str3 = str2.Split(new char[] { '|' })[0];
                        // A part equal to the table string at 0xfd8 selects the text box for this
                        // level; any other part is turned into a list of options.
                        if (str3 != StringTable.StringTable.GetString(0xfd8))
                        {
                            this.Level1Combo.Visibility = Visibility.Visible;
                            this.Level1TextBox.Visibility = Visibility.Collapsed;
                            // Items are cleared only when the combo is rebuilt; in the text-box
                            // branch the collapsed combo keeps whatever items it held from an
                            // earlier call.
                            this.Level1Combo.Items.Clear();
                            // The four Replace calls each substitute a different table string with
                            // the one at 0xfd8, in turn, before the result is trimmed and split on
                            // single spaces into options.
                            str3 = str3.Replace(StringTable.StringTable.GetString(0xfde), StringTable.StringTable.GetString(0xfd8));
                            str3 = str3.Replace(StringTable.StringTable.GetString(0xfe6), StringTable.StringTable.GetString(0xfd8));
                            str3 = str3.Replace(StringTable.StringTable.GetString(0xff0), StringTable.StringTable.GetString(0xfd8));
                            str3 = str3.Replace(StringTable.StringTable.GetString(0xffc), StringTable.StringTable.GetString(0xfd8));
                            str3 = str3.Trim();
                            // The first item is the entry with text from 0x100a, so real options
                            // start at index 1, which is why levels one to three later select
                            // index 1.
                            TextBlock item = new TextBlock {
                                FontSize = 12.0,
                                Text = StringTable.StringTable.GetString(0x100a)
                            };
                            this.Level1Combo.Items.Add(item);
                            // Each space-separated token becomes its own item: two spaces in a row
                            // add an item with empty text, and a repeated token adds a repeated
                            // item.
                            foreach (string str9 in str3.Split(new char[] { ' ' }))
                            {
                                item = new TextBlock {
                                    FontSize = 12.0,
                                    Text = str9
                                };
                                this.Level1Combo.Items.Add(item);
                            }
                        }
                        else
                        {
                            this.Level1Combo.Visibility = Visibility.Collapsed;
                            this.Level1TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        // Reached when the code has no part at this index or is null; both inputs
                        // for the level are hidden and the following levels are still tried.
                        this.Level1Combo.Visibility = Visibility.Collapsed;
                        this.Level1TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        // Level two repeats the steps of level one with part [1]; levels three to
                        // five use parts [2] to [4] in the same way.
                        str4 = str2.Split(new char[] { '|' })[1];
                        if (str4 != StringTable.StringTable.GetString(0xfd8))
                        {
                            this.Level2Combo.Visibility = Visibility.Visible;
                            this.Level2TextBox.Visibility = Visibility.Collapsed;
                            this.Level2Combo.Items.Clear();
                            str4 = str4.Replace(StringTable.StringTable.GetString(0xfde), StringTable.StringTable.GetString(0xfd8));
                            str4 = str4.Replace(StringTable.StringTable.GetString(0xfe6), StringTable.StringTable.GetString(0xfd8));
                            str4 = str4.Replace(StringTable.StringTable.GetString(0xff0), StringTable.StringTable.GetString(0xfd8));
                            str4 = str4.Replace(StringTable.StringTable.GetString(0xffc), StringTable.StringTable.GetString(0xfd8));
                            str4 = str4.Trim();
                            TextBlock item = new TextBlock {
                                FontSize = 12.0,
                                Text = StringTable.StringTable.GetString(0x100a)
                            };
                            this.Level2Combo.Items.Add(item);
                            foreach (string str10 in str4.Split(new char[] { ' ' }))
                            {
                                item = new TextBlock {
                                    FontSize = 12.0,
                                    Text = str10
                                };
                                this.Level2Combo.Items.Add(item);
                            }
                        }
                        else
                        {
                            this.Level2Combo.Visibility = Visibility.Collapsed;
                            this.Level2TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Level2Combo.Visibility = Visibility.Collapsed;
                        this.Level2TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        str6 = str2.Split(new char[] { '|' })[2];
                        if (str6 != StringTable.StringTable.GetString(0xfd8))
                        {
                            this.Level3Combo.Visibility = Visibility.Visible;
                            this.Level3TextBox.Visibility = Visibility.Collapsed;
                            this.Level3Combo.Items.Clear();
                            str6 = str6.Replace(StringTable.StringTable.GetString(0xfde), StringTable.StringTable.GetString(0xfd8));
                            str6 = str6.Replace(StringTable.StringTable.GetString(0xfe6), StringTable.StringTable.GetString(0xfd8));
                            str6 = str6.Replace(StringTable.StringTable.GetString(0xff0), StringTable.StringTable.GetString(0xfd8));
                            str6 = str6.Replace(StringTable.StringTable.GetString(0xffc), StringTable.StringTable.GetString(0xfd8));
                            str6 = str6.Trim();
                            TextBlock item = new TextBlock {
                                FontSize = 12.0,
                                Text = StringTable.StringTable.GetString(0x100a)
                            };
                            this.Level3Combo.Items.Add(item);
                            foreach (string str11 in str6.Split(new char[] { ' ' }))
                            {
                                item = new TextBlock {
                                    FontSize = 12.0,
                                    Text = str11
                                };
                                this.Level3Combo.Items.Add(item);
                            }
                        }
                        else
                        {
                            this.Level3Combo.Visibility = Visibility.Collapsed;
                            this.Level3TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Level3Combo.Visibility = Visibility.Collapsed;
                        this.Level3TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        str7 = str2.Split(new char[] { '|' })[3];
                        if (str7 != StringTable.StringTable.GetString(0xfd8))
                        {
                            this.Level4Combo.Visibility = Visibility.Visible;
                            this.Level4TextBox.Visibility = Visibility.Collapsed;
                            this.Level4Combo.Items.Clear();
                            str7 = str7.Replace(StringTable.StringTable.GetString(0xfde), StringTable.StringTable.GetString(0xfd8));
                            str7 = str7.Replace(StringTable.StringTable.GetString(0xfe6), StringTable.StringTable.GetString(0xfd8));
                            str7 = str7.Replace(StringTable.StringTable.GetString(0xff0), StringTable.StringTable.GetString(0xfd8));
                            str7 = str7.Replace(StringTable.StringTable.GetString(0xffc), StringTable.StringTable.GetString(0xfd8));
                            str7 = str7.Trim();
                            TextBlock item = new TextBlock {
                                FontSize = 12.0,
                                Text = StringTable.StringTable.GetString(0x100a)
                            };
                            this.Level4Combo.Items.Add(item);
                            foreach (string str12 in str7.Split(new char[] { ' ' }))
                            {
                                item = new TextBlock {
                                    FontSize = 12.0,
                                    Text = str12
                                };
                                this.Level4Combo.Items.Add(item);
                            }
                        }
                        else
                        {
                            this.Level4Combo.Visibility = Visibility.Collapsed;
                            this.Level4TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Level4Combo.Visibility = Visibility.Collapsed;
                        this.Level4TextBox.Visibility = Visibility.Collapsed;
                    }
                    try
                    {
                        // Part [4] is the last one read, so pipe parts after the fifth are
                        // ignored, just as name parts after the fifth are.
                        str8 = str2.Split(new char[] { '|' })[4];
                        if (str8 != StringTable.StringTable.GetString(0xfd8))
                        {
                            this.Level5Combo.Visibility = Visibility.Visible;
                            this.Level5TextBox.Visibility = Visibility.Collapsed;
                            this.Level5Combo.Items.Clear();
                            str8 = str8.Replace(StringTable.StringTable.GetString(0xfde), StringTable.StringTable.GetString(0xfd8));
                            str8 = str8.Replace(StringTable.StringTable.GetString(0xfe6), StringTable.StringTable.GetString(0xfd8));
                            str8 = str8.Replace(StringTable.StringTable.GetString(0xff0), StringTable.StringTable.GetString(0xfd8));
                            str8 = str8.Replace(StringTable.StringTable.GetString(0xffc), StringTable.StringTable.GetString(0xfd8));
                            str8 = str8.Trim();
                            TextBlock item = new TextBlock {
                                FontSize = 12.0,
                                Text = StringTable.StringTable.GetString(0x100a)
                            };
                            this.Level5Combo.Items.Add(item);
                            foreach (string str13 in str8.Split(new char[] { ' ' }))
                            {
                                item = new TextBlock {
                                    FontSize = 12.0,
                                    Text = str13
                                };
                                this.Level5Combo.Items.Add(item);
                            }
                        }
                        else
                        {
                            this.Level5Combo.Visibility = Visibility.Collapsed;
                            this.Level5TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Level5Combo.Visibility = Visibility.Collapsed;
                        this.Level5TextBox.Visibility = Visibility.Collapsed;
                    }
                    // Called after all five levels are built and before any selection is set, with
                    // null for both sender and event arguments.
                    this.btn_xzlph_Click(null, null);
                    try
                    {
                        // Index 1 is the first option after the leading 0x100a entry; if this
                        // combo was not rebuilt in this call it still holds its earlier items, and
                        // any exception from setting the index is discarded.
                        this.Level1Combo.SelectedIndex = 1;
                    }
                    catch
                    {
                    }
                    try
                    {
                        this.Level2Combo.SelectedIndex = 1;
                    }
                    catch
                    {
                    }
                    try
                    {
                        this.Level3Combo.SelectedIndex = 1;
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Levels four and five start on index 0, the leading entry, rather than on
                        // a real option as levels one to three do.
                        this.Level4Combo.SelectedIndex = 0;
                    }
                    catch
                    {
                    }
                    try
                    {
                        this.Level5Combo.SelectedIndex = 0;
                    }
                    catch
                    {
                    }
                    // This pass runs last and ties each level to its label: a level whose label is
                    // collapsed is hidden even if its code part built a combo. Example: the name
                    // "A B" with the code "x|y|z" shows two labels, so level three, filled from
                    // "z", is collapsed here.
                    if (this.FilterLabel1.Visibility != Visibility.Visible)
                    {
                        this.Level1Combo.Visibility = Visibility.Collapsed;
                        this.Level1TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.FilterLabel2.Visibility != Visibility.Visible)
                    {
                        this.Level2Combo.Visibility = Visibility.Collapsed;
                        this.Level2TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.FilterLabel3.Visibility != Visibility.Visible)
                    {
                        this.Level3Combo.Visibility = Visibility.Collapsed;
                        this.Level3TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.FilterLabel4.Visibility != Visibility.Visible)
                    {
                        this.Level4Combo.Visibility = Visibility.Collapsed;
                        this.Level4TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.FilterLabel5.Visibility != Visibility.Visible)
                    {
                        this.Level5Combo.Visibility = Visibility.Collapsed;
                        this.Level5TextBox.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // No category passed HasEmptyDescription; filterId, keyword, label texts and
                    // level items keep whatever values they had before this call.
                    this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                // Hides the panel after any failure that escaped the inner catches; fields already
                // set in this call, such as filterId and keyword, keep their new values.
                this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
                MessageBox.Show(ex.Message, "错误", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Has the signature of a SelectionChanged handler and an empty body, so raising it has no
        /// effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLevelSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_cxsh_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from building the query or starting the load is discarded, and the
            // status text set first stays as it is.
            try
            {
                // The status text is set before the load starts, so it is already in place while
                // the query runs.
                this.QueryStatusText.Text = StringTable.StringTable.GetString(0x4316);
                // Load returns an operation at once; the entities arrive later through its
                // Completed event, which is handled by OnQueryLoaded.
                LoadOperation<ResourceFile> operation = this.domainService.Load<ResourceFile>(this.domainService.GetWn_gyzyfbQuery());
                operation.Completed += new EventHandler(this.OnQueryLoaded);
            }
            catch
            {
            }
        }
    }
}
