/*
 * Builds and runs a keyword search over the domain service's wn_gyzyfbs collection from up to five
 * filter levels on the classification page. LoadFilteredData reads each visible level from its
 * combo box or its text box and turns blanks into the placeholder. If every level is unset it
 * shows a prompt and stops. Otherwise it joins the remaining terms with '|' into a FilterContext.
 * The number of terms, whether GlobalState.yhm equals the literal ADMIN_ACCOUNT, and the year text
 * pick one of twenty predicate and ordering pairs. The resulting sequence goes to BindRecords and
 * is kept in lastResults, QueryStatusText reports progress, and any exception is shown in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Silverlight.Web;
using Jalrafen;
using System.Windows.Controls.Primitives;

namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// in its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoadFilteredData()
        {
            // Everything below runs inside this try, including the SelectedItem casts and the
            // query setup. Any exception ends the search at that point and goes to the catch at
            // the end.
            try
            {
                // filter holds the query terms, and its Match methods are later passed to Where as
                // predicates. That makes this instance the delegate target those predicates run
                // against when the sequence is enumerated.
                FilterContext filter = new FilterContext();
                // All state from the previous query is reset first. The early return below then
                // leaves an empty page rather than stale results.
                visibleFilterCount = 0;
                data_zysh.Clear();
                data_bt.Clear();
                listbox_gywjlb1.Items.Clear();
                ApplicantLabel.Text = "";
                // icount counts unset slots: the year plus each of the five levels. Its maximum is
                // 6, reached only when all five levels are empty or the placeholder.
                int icount = 0;

                // A level whose FilterLabel is hidden keeps this empty value, which is turned into
                // the placeholder further down.
                string fl1mc = "";
                string fl2mc = "";
                string fl3mc = "";
                string fl4mc = "";
                string fl5mc = "";
                filter.YearText = "";
                // All five blocks follow the same rule. A visible FilterLabelN counts toward
                // visibleFilterCount, and the value comes from LevelNCombo if that combo is
                // visible, otherwise from LevelNTextBox. Values are trimmed and lowercased, so "
                // Abc " becomes "abc".
                if (FilterLabel1.Visibility == Visibility.Visible)
                {
                    visibleFilterCount += 1;
                    if (Level1Combo.Visibility == Visibility.Visible)
                    {
                        // If nothing is selected, the cast yields null and reading Text throws. An
                        // item that is not a TextBlock throws on the cast. Both cases end in the
                        // catch.
                        fl1mc = ((TextBlock)Level1Combo.SelectedItem).Text.Trim().ToLower().ToLower();
                    }
                    else
                    {
                        // The text box accepts free text, so a typed '|' splits one level into
                        // several terms in the keyword loop and in the term counts below.
                        fl1mc = Level1TextBox.Text.Trim().ToLower().ToLower();
                    }
                }

                if (FilterLabel2.Visibility == Visibility.Visible)
                {
                    visibleFilterCount += 1;
                    if (Level2Combo.Visibility == Visibility.Visible)
                    {
                        fl2mc = ((TextBlock)Level2Combo.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        fl2mc = Level2TextBox.Text.Trim().ToLower();
                    }
                }

                if (FilterLabel3.Visibility == Visibility.Visible)
                {
                    visibleFilterCount += 1;
                    if (Level3Combo.Visibility == Visibility.Visible)
                    {
                        fl3mc = ((TextBlock)Level3Combo.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        fl3mc = Level3TextBox.Text.Trim().ToLower();
                    }
                }
                if (FilterLabel4.Visibility == Visibility.Visible)
                {
                    visibleFilterCount += 1;
                    if (Level4Combo.Visibility == Visibility.Visible)
                    {
                        fl4mc = ((TextBlock)Level4Combo.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        fl4mc = Level4TextBox.Text.Trim().ToLower();
                    }
                }

                // After this block, visibleFilterCount is between 0 and 5. It counts shown labels,
                // whether or not they hold a value.
                if (FilterLabel5.Visibility == Visibility.Visible)
                {
                    visibleFilterCount += 1;
                    if (Level5Combo.Visibility == Visibility.Visible)
                    {
                        fl5mc = ((TextBlock)Level5Combo.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        fl5mc = Level5TextBox.Text.Trim().ToLower();
                    }
                }

                // The year text is fixed to the placeholder here, so the year always counts as
                // unset and icount is at least 1.
                filter.YearText = "-请选择-";
                if (filter.YearText == "-请选择-")
                {
                    icount += 1;
                }

                // The placeholder has no letters, so lowercasing does not stop it from matching.
                // An empty value and the placeholder both end up as the placeholder, which lets
                // the keyword loop drop them with a single test.
                if (fl1mc == string.Empty || fl1mc == "-请选择-")
                {
                    fl1mc = "-请选择-";
                    icount += 1;
                }

                if (fl2mc == string.Empty || fl2mc == "-请选择-")
                {
                    fl2mc = "-请选择-";
                    icount += 1;
                }

                if (fl3mc == string.Empty || fl3mc == "-请选择-")
                {
                    fl3mc = "-请选择-";
                    icount += 1;
                }

                if (fl4mc == string.Empty || fl4mc == "-请选择-")
                {
                    fl4mc = "-请选择-";
                    icount += 1;
                }

                if (fl5mc == string.Empty || fl5mc == "-请选择-")
                {
                    fl5mc = "-请选择-";
                    icount += 1;
                }

                // Worked case: levels 1 and 3 hold "a" and "b" and the rest are blank. icount is 1
                // for the year plus 3 for levels 2, 4 and 5, giving 4, so the search goes ahead.
                // The prompt appears only when all five levels are unset and icount reaches 6.
                if (icount > 5)
                {
                  System.Windows.MessageBox.Show("请选择查询条件", "提示", MessageBoxButton.OK);
                  // The grid is detached from its previous results, so nothing stale is shown
                  // behind the prompt.
                  datagrid_xszy.ItemsSource = null; 
                  return;
                }

                // jyzilb stays null if the term count matches none of the branches below, for
                // example more than five pieces from a typed '|'. In that case BindRecords
                // receives null.
                IEnumerable<ResourceFile> jyzilb = null;

                // Keywords is rebuilt from scratch on each call, and flid takes the page's
                // filterId before any predicate is used.
                filter.Keywords = "";
                filter.flid = filterId;
                // The five names are joined with '|' and split again so all levels pass through
                // one loop in order 1 to 5. In the worked case the pieces are "a", placeholder,
                // "b", placeholder, placeholder.
                foreach (string item in (fl1mc
                                        + "|" + fl2mc
                                        + "|" + fl3mc
                                        + "|" + fl4mc
                                        + "|" + fl5mc)
                                        .Split('|'))
                {
                    if (item != "-请选择-")
                    {
                        // Every kept term is followed by '|', trimmed after the loop. Two terms
                        // "a" and "b" give "a|b".
                        filter.Keywords += item + "|";
                    }
                }
                // TrimEnd removes the last separator, leaving "a|b" in the worked case. The early
                // return guarantees at least one term survives, so Keywords has one or more pieces
                // here.
                filter.Keywords = filter.Keywords.TrimEnd('|');

                // The catch clears this status text if an exception is thrown.
                QueryStatusText.Text = "正在查询...";
                // Both sides of this test have the same shape. They differ only in which
                // FilterContext predicates and key selectors they pass.
                if (GlobalState.yhm == "ADMIN_ACCOUNT")
                {
                    // YearText was set to the placeholder just above, so only this branch and the
                    // non-admin one below run from this method. The year-matching branches are not
                    // reached.
                    if (filter.YearText == "-请选择-")
                    {
                        // Split gives one piece per term, so a single term "a" reaches the == 1
                        // branch and five terms the == 5 branch. This holds in all four groups
                        // below.
                        if (filter.Keywords.Split('|').Length == 1)
                        {
                            // In every branch, results are ordered by the first selector
                            // descending, and ties are broken by the second selector, also
                            // descending.
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchOneKeyword)
                                     .OrderByDescending(GetDownloadPoints)
                                     .ThenByDescending(GetSubmitTime);
                        }
                        // Keywords does not change inside this group, so each Split returns the
                        // same count and at most one of the five blocks assigns jyzilb.
                        if (filter.Keywords.Split('|').Length == 2)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchTwoKeywords)
                                     .OrderByDescending(ReadDownloadPoints)
                                     .ThenByDescending(ReadSubmitTime);
                        }
                        if (filter.Keywords.Split('|').Length == 3)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchThreeKeywords)
                                     .OrderByDescending(SelectDownloadPoints)
                                     .ThenByDescending(FetchSubmitTime);
                        }
                        if (filter.Keywords.Split('|').Length == 4)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFourKeywords)
                                     .OrderByDescending(LookupDownloadPoints)
                                     .ThenByDescending(SelectSubmitTime);
                        }
                        // Five is the largest count the five levels can produce when no term
                        // contains a '|'.
                        if (filter.Keywords.Split('|').Length == 5)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFiveKeywords)
                                     .OrderByDescending(PickDownloadPoints)
                                     .ThenByDescending(PickSubmitTime);
                        }
                    }
                    else
                    {
                        if (filter.Keywords.Split('|').Length == 1)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchKeywordAndYear)
                                     .OrderByDescending(SelectDownloadCount01)
                                     .ThenByDescending(SelectDate01);
                        }
                        if (filter.Keywords.Split('|').Length == 2)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchTwoKeywordsAndYear)
                                     .OrderByDescending(SelectDownloadCount02)
                                     .ThenByDescending(SelectDate02);
                        }
                        if (filter.Keywords.Split('|').Length == 3)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchThreeKeywordsAndYear)
                                     .OrderByDescending(SelectDownloadCount03)
                                     .ThenByDescending(SelectDate03);
                        }
                        if (filter.Keywords.Split('|').Length == 4)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFourKeywordsAndYear)
                                     .OrderByDescending(SelectDownloadCount04)
                                     .ThenByDescending(SelectDate04);
                        }
                        if (filter.Keywords.Split('|').Length == 5)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFiveKeywordsAndYear)
                                     .OrderByDescending(SelectDownloadCount05)
                                     .ThenByDescending(SelectDate05);
                        }
                    }
                }
                else
                {
                    // In the worked case, a non-admin search with two terms takes
                    // MatchTwoTokensExcluded, ordered by SelectDownloadCount07 and then
                    // SelectDate07.
                    if (filter.YearText == "-请选择-")
                    {
                        if (filter.Keywords.Split('|').Length == 1)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchOneTokenExcluded)
                                     .OrderByDescending(SelectDownloadCount06)
                                     .ThenByDescending(SelectDate06);
                        }
                        if (filter.Keywords.Split('|').Length == 2)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchTwoTokensExcluded)
                                     .OrderByDescending(SelectDownloadCount07)
                                     .ThenByDescending(SelectDate07);
                        }
                        if (filter.Keywords.Split('|').Length == 3)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchThreeTokensExcluded)
                                     .OrderByDescending(SelectDownloadCount08)
                                     .ThenByDescending(SelectDate08);
                        }
                        if (filter.Keywords.Split('|').Length == 4)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFourTokensExcluded)
                                     .OrderByDescending(SelectDownloadCount09)
                                     .ThenByDescending(SelectDate09);
                        }
                        if (filter.Keywords.Split('|').Length == 5)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFiveTokensExcluded)
                                     .OrderByDescending(SelectDownloadCount10)
                                     .ThenByDescending(SelectDate10);
                        }
                    }
                    else
                    {
                        if (filter.Keywords.Split('|').Length == 1)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchOneTokenYear)
                                     .OrderByDescending(SelectDownloadCount11)
                                     .ThenByDescending(SelectDate11);
                        }
                        if (filter.Keywords.Split('|').Length == 2)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchTwoTokensYear)
                                     .OrderByDescending(SelectDownloadCount12)
                                     .ThenByDescending(SelectDate12);
                        }
                        if (filter.Keywords.Split('|').Length == 3)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchThreeTokensYear)
                                     .OrderByDescending(SelectDownloadCount13)
                                     .ThenByDescending(SelectDate13);
                        }
                        if (filter.Keywords.Split('|').Length == 4)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFourTokensYear)
                                     .OrderByDescending(SelectDownloadCount14)
                                     .ThenByDescending(SelectDate14);
                        }
                        if (filter.Keywords.Split('|').Length == 5)
                        {
                            jyzilb = this.domainService.wn_gyzyfbs
                                     .Where(filter.MatchFiveTokensYear)
                                     .OrderByDescending(SelectDownloadCount15)
                                     .ThenByDescending(SelectDate15);
                        }
                    }
                }
                // jyzilb is a lazy sequence over the domain service collection. BindRecords
                // enumerates it.
                BindRecords(visibleFilterCount, jyzilb, keyword);
                // lastResults holds the same deferred query, not a snapshot. Enumerating it again
                // re-runs the predicate and orderings against whatever the collection contains at
                // that time.
                lastResults = jyzilb;
                QueryStatusText.Text = "查询完成！";
                // A timer clears the status text 200 ms later, after it has been drawn.
                System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                // The handler stops the timer before clearing the text, so it fires once. The
                // anonymous delegate captures the local clearTimer to do this.
                clearTimer.Tick += delegate { clearTimer.Stop(); QueryStatusText.Text = ""; };
                clearTimer.Start();
            }
            catch (Exception ex)
            {
                // On failure, lastResults keeps its previous value because the assignment above is
                // skipped. The lists emptied at the top stay empty.
                QueryStatusText.Text = "";
                // Only the exception's Message is shown, with no stack trace, and the method then
                // returns normally to its caller.
                System.Windows.MessageBox.Show(ex.Message, "错误", MessageBoxButton.OK);
            }

        }

    }
}
