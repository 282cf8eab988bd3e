/*
 * Runs a category search on this page. It reads up to five category slots and a year selector, and
 * joins the filled slots, in slot order, into a '|'-separated FilterText on a new FilterCriteria.
 * It then builds a query over domainContext.wn_gyzyfbs with one of twenty FilterCriteria
 * predicates, chosen by user name, by whether a year is set and by the term count. Before reading
 * any input it resets the previous result state: visibleFieldCount, data_zysh, data_bt, the file
 * list box and the applicant text. The query is handed to BindFiles for display and also kept in
 * matchingResources, and progress text is shown while it runs. Any exception ends the search with
 * a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Silverlight.Web;
using Jalrafen;

namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        /// <summary>
        /// 【检索文档】
        /// </summary>
        private void RunSearch()
        {
            // Any exception inside lands in the catch below, such as a null SelectedItem being
            // cast to TextBlock or a Tag that is not a boxed int. The catch only clears the
            // progress text and shows the message, so state already reset above stays reset.
            try
            {
                // A fresh criteria object is made per run. YearText, FilterText and flid are all
                // assigned below before any predicate on it is used.
                FilterCriteria criteria = new FilterCriteria();

                // visibleFieldCount counts visible category fields, whether or not they are
                // filled, and is passed to BindFiles.
                visibleFieldCount = 0;
                // Earlier results are cleared before any validation. A search rejected by the
                // checks below therefore still leaves these collections, the list box and the
                // applicant text empty.
                data_zysh.Clear();
                data_bt.Clear();
                this.listbox_gywjlb1.Items.Clear();

                ApplicantInfoText.Text = "";

                // A negative SelectedIndex means no search category is chosen. This return leaves
                // datagrid_xszy as it was, unlike the all-empty rejection further down.
                if (this.CategoryComboBox.SelectedIndex < 0)
                {
                    MessageBox.Show("请选择检索策略！", "警告", MessageBoxButton.OK);
                    return;
                }

                // selectNum counts unset inputs: one for the year plus one for each of the five
                // slots, so it ranges from 0 to 6. The zdxz values hold each slot's trimmed,
                // lower-cased text, and "" stays for a hidden slot.
                int selectNum = 0;
                string zdxz1 = "";
                string zdxz2 = "";
                string zdxz3 = "";
                string zdxz4 = "";
                string zdxz5 = "";
                criteria.YearText = "";
                // All five slots follow one pattern. A slot counts only if its label is visible,
                // and its value comes from the combo box when that is visible, otherwise from the
                // text box.
                if (this.Category1Label.Visibility == System.Windows.Visibility.Visible)
                {
                    visibleFieldCount = visibleFieldCount + 1;
                    if (this.Category1ComboBox.Visibility == System.Windows.Visibility.Visible)
                    {
                        // Combo box items are expected to be TextBlocks whose Text is the value. A
                        // null SelectedItem throws here and ends the search through the catch.
                        zdxz1 = ((TextBlock)this.Category1ComboBox.SelectedItem).Text.Trim().ToLower().ToLower();
                    }
                    else
                    {
                        // Text box input is only trimmed and lower-cased, so any other characters,
                        // including '|', pass into the term list as typed.
                        zdxz1 = this.Category1TextBox.Text.Trim().ToLower().ToLower();
                    }
                }
                if (this.Category2Label.Visibility == System.Windows.Visibility.Visible)
                {
                    visibleFieldCount = visibleFieldCount + 1;
                    if (this.Category2ComboBox.Visibility == System.Windows.Visibility.Visible)
                    {
                        zdxz2 = ((TextBlock)this.Category2ComboBox.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zdxz2 = this.Category2TextBox.Text.Trim().ToLower();
                    }
                }
                if (this.Category3Label.Visibility == System.Windows.Visibility.Visible)
                {
                    visibleFieldCount = visibleFieldCount + 1;
                    if (this.Category3ComboBox.Visibility == System.Windows.Visibility.Visible)
                    {
                        zdxz3 = ((TextBlock)this.Category3ComboBox.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zdxz3 = this.Category3TextBox.Text.Trim().ToLower();
                    }
                }
                if (this.Category4Label.Visibility == System.Windows.Visibility.Visible)
                {
                    visibleFieldCount = visibleFieldCount + 1;
                    if (this.Category4ComboBox.Visibility == System.Windows.Visibility.Visible)
                    {
                        zdxz4 = ((TextBlock)this.Category4ComboBox.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zdxz4 = this.Category4TextBox.Text.Trim().ToLower();
                    }
                }
                if (this.Category5Label.Visibility == System.Windows.Visibility.Visible)
                {
                    visibleFieldCount = visibleFieldCount + 1;
                    if (this.Category5ComboBox.Visibility == System.Windows.Visibility.Visible)
                    {
                        zdxz5 = ((TextBlock)this.Category5ComboBox.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zdxz5 = this.Category5TextBox.Text.Trim().ToLower();
                    }
                }
                //发布年份
                criteria.YearText = this.cbx_gywjflsm_Copy.SelectedItem.ToString().Trim();
                // Only the exact placeholder "请选择" counts as no year. Any other text from the
                // selected item's ToString is treated as a year and routes to the year predicates
                // below.
                if (criteria.YearText == "请选择")
                {
                    selectNum += 1;
                }
                //空判断
                if (zdxz1 == string.Empty || zdxz1 == "请选择")
                {
                    // An empty value, including the "" left by a hidden slot, is rewritten to the
                    // placeholder. That way the filter loop below has only one marker to drop.
                    zdxz1 = "请选择";
                    selectNum += 1;
                }
                if (zdxz2 == string.Empty || zdxz2 == "请选择")
                {
                    zdxz2 = "请选择";
                    selectNum += 1;
                }
                if (zdxz3 == string.Empty || zdxz3 == "请选择")
                {
                    zdxz3 = "请选择";
                    selectNum += 1;
                }
                if (zdxz4 == string.Empty || zdxz4 == "请选择")
                {
                    zdxz4 = "请选择";
                    selectNum += 1;
                }
                if (zdxz5 == string.Empty || zdxz5 == "请选择")
                {
                    zdxz5 = "请选择";
                    selectNum += 1;
                }

                // This only passes five when the year and all five slots are unset. For example,
                // with no year, two hidden slots, two empty visible slots and one filled slot,
                // selectNum is 1 + 2 + 2 = 5 and the search goes on.
                if (selectNum > 5)
                {
                    MessageBox.Show("检索条件不能全为'请选择'或'空'！", "警告", MessageBoxButton.OK);
                    // This is the only path that clears the data grid's ItemsSource.
                    this.datagrid_xszy.ItemsSource = null;
                    return;
                }



                IEnumerable<ResourceFile> results = null;
                string[] arryzx;
                // All five values, placeholders included, are joined in slot order. Kept terms
                // therefore stay in slot 1 to 5 order, whichever slots were filled.
                string strzx = zdxz1 + "|" + zdxz2 + "|" + zdxz3 + "|" + zdxz4 + "|" + zdxz5;
                // FilterText starts empty for the loop to append to. flid on the next line unboxes
                // the selected category's Tag, which throws unless the Tag holds an int.
                criteria.FilterText = "";
                //取得策略ID
                criteria.flid = (int)((TextBlock)this.CategoryComboBox.SelectedItem).Tag;
                //赋值检索执行策略
                arryzx = strzx.Split('|');
                // A value that itself contains '|' splits into extra pieces, both here and when
                // FilterText is split later. If the piece count then exceeds five, no branch below
                // matches and results stays null.
                foreach (string itemzx in arryzx)
                {
                    if (itemzx != "请选择")
                    {
                        // Every kept term gets a trailing '|', trimmed after the loop. For example,
                        // terms "a" and "b" give "a|b", which splits into two pieces. With no
                        // terms kept, FilterText stays "" and splits into one piece.
                        criteria.FilterText = criteria.FilterText + itemzx + "|";
                    }
                }
                criteria.FilterText = criteria.FilterText.TrimEnd('|');
                //开始查询资料
                this.QueryProgressBlock.Text = "正在检索，请稍后...";

                // Only the exact value "系统管理员" in GlobalState.yhm selects the first group of ten
                // predicates. Every other value uses the Unlisted and MatchRecordTerms group.
                if (GlobalState.yhm == "系统管理员")
                {
                    // Without a year, at least one term is always present, because the all-unset
                    // case returned earlier. So here FilterText is never empty.
                    if (criteria.YearText == "请选择")
                    {
                        // The branches below pick a predicate by piece count, which is the
                        // number of terms (one to five), or one when only the year is set.
                        if (criteria.FilterText.Split('|').Length == 1)//第一条查找
                        {
                            // All branches share one ordering: DownloadCount descending first, then
                            // UploadTime descending within equal DownloadCount.
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTerm(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        // These are separate ifs rather than else-ifs. At most one can match,
                        // because each one splits the same unchanged FilterText.
                        if (criteria.FilterText.Split('|').Length == 2) //第二次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTwoTerms(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 3)//第三次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstThreeTerms(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 4)//第四次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstFourTerms(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 5)//第五次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstFiveTerms(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                    }
                    else
                    {
                        // With a year set, FilterText can be empty when no slot is filled. ""
                        // splits into one piece, so MatchFirstTermAndYear is the predicate used
                        // for a year-only search.
                        if (criteria.FilterText.Split('|').Length == 1)//第一条查找
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTermAndYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 2)//第二次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTwoTermsAndYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 3)//第三次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstThreeTermsAndYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 4)//第四次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstFourTermsAndYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 5)//第五次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstFiveTermsAndYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                    }
                }
                else //用户
                {

                    // This path mirrors the administrator path, with the same year test,
                    // term-count dispatch and ordering, but a different set of predicates.
                    if (criteria.YearText == "请选择")
                    {
                        if (criteria.FilterText.Split('|').Length == 1)//第一条查找
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTermUnlisted(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 2)//第二次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchFirstTwoTermsUnlisted(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 3)//第三次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms3(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 4)//第四次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms4(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 5)//第五次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms5(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }

                    }

                    else
                    {
                        // As in the administrator path, a year-only search has an empty FilterText
                        // that counts as one piece, so MatchRecordTerms1ByYear handles it.
                        if (criteria.FilterText.Split('|').Length == 1)//第一条查找
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms1ByYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 2)//第二次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms2ByYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 3)//第三次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms3ByYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 4)//第四次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms4ByYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                        if (criteria.FilterText.Split('|').Length == 5)//第五次查找[AND]
                        {
                            results = (from c in this.domainContext.wn_gyzyfbs
                                       where criteria.MatchRecordTerms5ByYear(c)
                                       orderby c.DownloadCount descending, c.UploadTime descending
                                       select c);
                        }
                    }
                }

                // visibleFieldCount and keyword go to BindFiles together with results.
                BindFiles(visibleFieldCount, results, this.keyword);//绑定，用于查询完成后的结果显示
                // The query expressions above are deferred, so results holds a query, not a list.
                // Its predicates read this run's criteria object when BindFiles or a later reader
                // of matchingResources enumerates it. If no count branch matched, null is stored
                // here.
                this.matchingResources = results;
                this.QueryProgressBlock.Text = "检索完成.";
                // The completion text is cleared by a timer 200 ms later, after it has been drawn.
                System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                // The Tick handler stops its own timer first, so it fires only once.
                // DispatcherTimer ticks on the UI thread, which lets the handler set the text
                // block directly.
                clearTimer.Tick += delegate { clearTimer.Stop(); this.QueryProgressBlock.Text = ""; };
                clearTimer.Start();
            }
            catch (Exception ex)
            {
                // On failure the progress text is cleared at once, with no timer. The result lists
                // cleared at the start stay empty.
                this.QueryProgressBlock.Text = "";
                MessageBox.Show(ex.Message, "错误", MessageBoxButton.OK);
            }
        }
    }
}
