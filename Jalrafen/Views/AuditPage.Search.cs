/*
 * Runs a filtered search over the ResourceFile records in domainService.wn_gyzyfbs, driven by the
 * search form on this page. SearchRecords first clears the previous results and detail fields. It
 * then reads a category, a year and up to five level values, taking each level from whichever of
 * its inputs is visible. The non-empty level values become a pipe-separated keyword list on a new
 * QueryFilter. One of twenty QueryFilter predicate methods is then chosen by the value of
 * GlobalState.yhm, by whether a year was picked and by how many keywords there are. The resulting
 * ordered query is handed to LoadRecords and kept in matchingItems, while status text reports
 * progress and a short timer clears it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using Silverlight.Web;
using Jalrafen;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Browser;
using System.IO.IsolatedStorage;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// Must run on the UI thread, since it reads and writes controls directly and starts a
        /// DispatcherTimer. Any exception thrown inside the try ends in the catch and is shown as a
        /// message instead of propagating. This includes a null SelectedItem on a visible combo or
        /// on the year combo, and a category Tag that is not a boxed int.
        /// </summary>
        private void SearchRecords() 
        {
            //Tab字体颜色
            btn_tgshyh.Foreground = new SolidColorBrush(Colors.Black);
            // Sets the tab buttons to the same black foreground, so none of them stands out while
            // search results are shown.
            MyApprovedButton.Foreground = new SolidColorBrush(Colors.Black);
            btn_myjxshyh_Copy.Foreground = new SolidColorBrush(Colors.Black);
            try
            {
                // A fresh filter is built on every call, so no year, keyword list or category id
                // from an earlier search carries over.
                QueryFilter filter = new QueryFilter();
                visibleLevelCount = 0;
                // Previous results, the grid source and the detail fields are cleared before
                // validation, so even a search that stops at a message leaves these emptied.
                data_zysh.Clear();
                data_bt.Clear();
                datagrid_sqyh.ItemsSource = null ;
                ApprovalStatusText.Text ="";
                ApproverText.Text ="";
              
                listbox_gywjlb1.Items.Clear();
                ApplicantInfoText.Text = "";
                PublisherText.Text = "";
              
                // SelectedIndex is -1 when nothing is chosen. The category is mandatory because
                // its Tag supplies filter.flid further down.
                if (cbx_gywjflsm.SelectedIndex < 0)
                {
                    MessageBox.Show("请选择要查询的类别！","系统提示",MessageBoxButton.OK);
                    return;
                }
               
                string flmc1 = "";
                string flmc2 = "";
                string flmc3 = "";
                string flmc4 = "";
                string flmc5 = "";
                // The empty Year set here is always overwritten from the year combo below. The
                // five flmc values stay empty for any level whose label is hidden.
                filter.Year = "";
                //为空字段数量
                int sl = 0;
                // For each level, the label's visibility decides whether the level takes part. The
                // combo's visibility decides whether the value comes from the combo's selected
                // TextBlock or from the free-text box. Values are trimmed and lowercased before
                // matching.
                if (LevelLabel1.Visibility == Visibility.Visible)
                {
                    // visibleLevelCount is reset to 0 above and then increased once per visible
                    // level label. It ends as the number of level fields shown (0 to 5) and is
                    // passed to LoadRecords as its first argument.
                    visibleLevelCount = visibleLevelCount + 1;
                    if (LevelCombo1.Visibility == Visibility.Visible)
                    {
                        // The selected item is cast to TextBlock, so an item of another type
                        // throws InvalidCastException and a null selection throws
                        // NullReferenceException; both are caught below.
                        flmc1= ((TextBlock)LevelCombo1.SelectedItem).Text.Trim().ToLower().ToLower();
                    }
                    else
                    {
                        flmc1 = LevelTextBox1.Text.Trim().ToLower().ToLower();                        
                    }
                }
              
                // Levels 2 to 5 follow the same pattern. Each visible level adds one to
                // visibleLevelCount whether or not its value turns out empty.
                if (LevelLabel2.Visibility == Visibility.Visible)
                {
                    visibleLevelCount = visibleLevelCount + 1;

                    if (LevelCombo2.Visibility == Visibility.Visible)
                    {
                        flmc2= ((TextBlock)LevelCombo2.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        flmc2 = LevelTextBox2.Text.Trim().ToLower();                        
                    }
                }
                if (LevelLabel3.Visibility == Visibility.Visible)
                {
                    visibleLevelCount = visibleLevelCount + 1;

                    if (LevelCombo3.Visibility == Visibility.Visible)
                    {
                        flmc3= ((TextBlock)LevelCombo3.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        flmc3 = LevelTextBox3.Text.Trim().ToLower();                      
                    }
                }
                if (LevelLabel4.Visibility == Visibility.Visible)
                {
                    visibleLevelCount = visibleLevelCount + 1;

                    if (LevelCombo4.Visibility == Visibility.Visible)
                    {
                        flmc4= ((TextBlock)LevelCombo4.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        flmc4 = LevelTextBox4.Text.Trim().ToLower();
                        
                    }
                }
                if (LevelLabel5.Visibility == Visibility.Visible)
                {
                    visibleLevelCount = visibleLevelCount + 1;

                    if (LevelCombo5.Visibility == Visibility.Visible)
                    {
                        flmc5= ((TextBlock)LevelCombo5.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        flmc5 = LevelTextBox5.Text.Trim().ToLower();
                     
                    }
                }
                // The year combo's selected item is read through ToString. The value "无" means no
                // year restriction and also counts toward sl.
                filter.Year = cbx_gywjflsm_Copy.SelectedItem.ToString().Trim();
              
                if (filter.Year == "无")
                {
                    sl = sl + 1;
                 
                }
                // Empty levels are normalized to "无", the same marker the year uses, so the loop
                // below can drop them with one test. Typing "无" into a level box is therefore
                // treated like leaving it blank.
                if (flmc1 == string.Empty || flmc1 == "无")
                {
                    flmc1 = "无";
                    sl = sl + 1;
                 
                }
                if (flmc2 == string.Empty || flmc2 == "无")
                {
                    flmc2 = "无";
                    sl = sl + 1;
                }
                if (flmc3 == string.Empty || flmc3 == "无")
                {
                    flmc3 = "无";
                    sl = sl + 1;
                   
                }
                if (flmc4 == string.Empty || flmc4 == "无")
                {
                    flmc4 = "无";
                    sl = sl + 1;
                
                }
                if (flmc5 == string.Empty || flmc5 == "无")
                {
                    flmc5 = "无";
                    sl = sl + 1;
                
                }
                // sl counts at most six markers (the year plus five levels), so only the case
                // where all six are "无" stops here. Example: year "无", level 1 "a" and levels 2 to
                // 5 hidden give sl = 5, and the search goes on.
                if (sl > 5)
                {
                    MessageBox.Show("请至少选择一个分类信息查询！", "系统提示", MessageBoxButton.OK);
                  
                    // datagrid_xszy is cleared only on this early-return path.
                    datagrid_xszy.ItemsSource = null;
                                  
                    return;
                }
                IEnumerable<ResourceFile> qj = null;
                // Joining and splitting on "|" keeps level order, so keyword positions in
                // KeywordFilter follow level numbers with gaps closed up. Example: level 1 "a",
                // level 2 "无" and level 3 "c" give "a|c".
                string list_flxx = flmc1 + "|" + flmc2 + "|" + flmc3 + "|" + flmc4 + "|" + flmc5 ;
              
                filter.KeywordFilter = "";
                // The category id is unboxed from the Tag of the chosen item, so that Tag must
                // hold an int.
                filter.flid = (int)((TextBlock)cbx_gywjflsm.SelectedItem).Tag;
                
                foreach (string str in list_flxx.Split('|'))
                {
                    if (str != "无")
                    {
                        // Each kept value is followed by "|"; the trailing separator is trimmed
                        // after the loop, so "a|b" splits into two pieces, and no keywords gives
                        // "", which splits into one.
                        filter.KeywordFilter = filter.KeywordFilter +str + "|";
                    }
                }
                // Removes the trailing "|" left by the loop: "a|c|" becomes "a|c".
                filter.KeywordFilter = filter.KeywordFilter.TrimEnd('|');
                QueryStatusText.Text = "正在查询，请稍等...";
                // The two outer branches use different sets of QueryFilter predicate methods,
                // chosen by whether GlobalState.yhm equals the literal "hz_hz". What each
                // predicate tests is defined on QueryFilter.
                if (GlobalState.yhm == "hz_hz")
                {
                    // The sl guard has already rejected a search with no year and no level. So
                    // length 1 in this branch stands for a single keyword, unless a typed value
                    // consists only of "|" characters.
                    if (filter.Year == "无")
                    {
                        // Split length is the keyword count, except that no keywords also gives
                        // length 1 with one empty piece, so only the category (and year, in the
                        // other branch) constrain the result.
                        if (filter.KeywordFilter.Split('|').Length == 1)
                        {
                            // Every branch uses the same ordering: reviewed entries first, then
                            // newest upload time. Paging depends on this order staying stable
                            // between loads.
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTypeAndFirstKeyword(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        // Each if re-splits KeywordFilter, and only one length can match, so at
                        // most one query is assigned. If a typed value contains "|", the split
                        // yields extra pieces; above five, no block runs and qj stays null.
                        if (filter.KeywordFilter.Split('|').Length == 2)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTypeAndFirstTwoKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 3)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTypeAndFirstThreeKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 4)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTypeAndFirstFourKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 5)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTypeAndFirstFiveKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                    }
                    else
                    {
                        // With a year chosen, length 1 covers both a single keyword and no keyword
                        // at all, since "" splits into one empty piece.
                        if (filter.KeywordFilter.Split('|').Length == 1)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesKeywordAndYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 2)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTwoKeywordsAndYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 3)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesThreeKeywordsAndYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 4)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesFourKeywordsAndYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 5)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesFiveKeywordsAndYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                    }
                }
                else
                {
                    // Same five-by-two layout as the branch above, but with a different set of
                    // predicate methods, used whenever GlobalState.yhm is not "hz_hz".
                    if (filter.Year == "无")
                    {
                        if (filter.KeywordFilter.Split('|').Length == 1)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesKeywordAndOwnerExcludingMarker(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 2)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchesTwoKeywordsAndOwnerExcludingMarker(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 3)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchThreeKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 4)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchFourKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 5)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchFiveKeywords(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                    }
                    else
                    {
                        // Year-restricted variants for this branch; the keyword count selects the
                        // predicate exactly as in the other three groups.
                        if (filter.KeywordFilter.Split('|').Length == 1)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchOneKeywordInYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 2)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchTwoKeywordsInYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 3)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchThreeKeywordsInYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 4)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchFourKeywordsInYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                        if (filter.KeywordFilter.Split('|').Length == 5)
                        {
                            qj = from cw in domainService.wn_gyzyfbs
                                 where filter.MatchFiveKeywordsInYear(cw)
                                 orderby cw.IsReviewed descending, cw.UploadTime descending
                                 select cw;
                        }
                    }
                }
              

                // visibleLevelCount tells LoadRecords how many level fields are shown, counted
                // from label visibility rather than from non-empty values. filterKey is passed
                // along from the field as it stands.
                LoadRecords(visibleLevelCount, qj, filterKey);
             

                // This keeps the query for later use after the current search.
                matchingItems = qj;
                // Replaces the in-progress status set before the query with a finished message.
                QueryStatusText.Text = "查询结束...";
                // The timer clears the finished message 200 ms later. DispatcherTimer ticks on the
                // UI thread, so the handler may set QueryStatusText directly.
                System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                // Stopping inside the handler makes the timer fire once; without it the text would
                // be cleared again every 200 ms.
                clearTimer.Tick += delegate { clearTimer.Stop(); QueryStatusText.Text = ""; };
                clearTimer.Start();
             
            }
            catch (Exception ex)
            {
                // Cleared directly, with no timer, because the finished message was never shown on
                // this path.
                QueryStatusText.Text = "";
                // Only the exception's Message is shown; its type and stack trace are not
                // displayed.
                MessageBox.Show(ex.Message, "系统提示", MessageBoxButton.OK);
               
            }
            
        }
    }
}
