#pragma warning disable 1591

namespace Silverlight.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Collections.Generic;
    using System.Windows.Controls.Navigation;
    using System.ServiceModel.DomainServices.Client;
    using Silverlight.Web;
using System.Linq;

    public partial class ClassificationPage : Page
    {
/// <summary>
/// Clears the previous results, counts the visible filter labels, then lists files whose fl1 to fl5
/// slots hold filterId. Files are ordered by wjdl, then by newest scrq, and at most 1000 are kept.
/// </summary>
private void SearchWithFilterOne()
{
    try
    {
         // Reset before counting, so the count always ends between 0 and 5 and never carries over
         // from an earlier search.
         visibleFilterCount = 0;
        // The lists, the list box and the applicant label are emptied first, so a failed query
        // below leaves an empty page rather than stale rows.
        this.data_zysh.Clear();
        this.data_bt.Clear();
        this.listbox_gywjlb1.Items.Clear();
        this.ApplicantLabel.Text = "";
        // Each visible label adds one. The total tells BindRecords how many filter levels are in
        // use.
        if (this.FilterLabel1.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel2.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel3.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel4.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel5.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }

        IEnumerable<ResourceFile> results;
        // The filter is copied to a local so that every comparison in the query uses the same
        // value.
        int flid = filterId;
        this.QueryStatusText.Text = "正在获取作业标准类别";
               // Only this exact user name skips the scdw restriction. Any other name, including
               // an empty one, takes the restricted branch.
               if ((GlobalState.yhm == "超级管理员"))
        {
                // A file matches if any one of its five slots equals the filter, so a file tagged
                // at several levels still appears only once.
                var gg = from qq in this.domainService.wn_gyzyfbs
                         where (qq.fl1 == flid) ||
                          (qq.fl2 == flid) ||
                            (qq.fl3 == flid) ||
                             (qq.fl4 == flid) ||
                              (qq.fl5 == flid)
                         orderby qq.wjdl descending, qq.scrq descending
                         select qq;
                // Take comes after the ordering, so the 1000 kept are the first by wjdl and then
                // the most recent by scrq. Older files beyond that are dropped.
                results = gg.Take(1000);
        }
        else
        {
            // Same query as above, but it also requires scdw to equal keyword, so other users see
            // only those files.
            var gg = from qq in this.domainService.wn_gyzyfbs
                     where ((qq.scdw == keyword))&&((qq.fl1 == flid)||
                      (qq.fl2 == flid) ||
                        (qq.fl3 == flid) ||
                         (qq.fl4 == flid) ||
                          (qq.fl5 == flid))
                     orderby qq.wjdl descending, qq.scrq descending
                     select qq;
            results = gg.Take(1000);
        }
        // The same keyword is passed on to BindRecords for both branches.
        BindRecords(visibleFilterCount, results, keyword);
        // The query is kept so later actions can reuse the last result set without rebuilding it.
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Threading.Thread .Sleep(200);
                    this.QueryStatusText.Text = "";
               }
               catch (Exception ex)
               {
                   // Any failure in clearing, counting, querying or binding ends here. The user
                   // sees only the exception message.
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }

                }
 /// <summary>
 /// Identical to SearchWithFilterOne, including the wjdl then scrq ordering.
 /// </summary>
 private void SearchWithFilterTwo()
        {
            try
            {
                    visibleFilterCount = 0;
        this.data_zysh.Clear();
        this.data_bt.Clear();
        this.listbox_gywjlb1.Items.Clear();
        this.ApplicantLabel.Text = "";
        if (this.FilterLabel1.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel2.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel3.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel4.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel5.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }

        IEnumerable<ResourceFile> results;
        int flid = filterId;
        this.QueryStatusText.Text = "正在获取作业标准类别";
               if ((GlobalState.yhm == "超级管理员"))
        {
                var gg = from qq in this.domainService.wn_gyzyfbs
                         where (qq.fl1 == flid) ||
                          (qq.fl2 == flid) ||
                            (qq.fl3 == flid) ||
                             (qq.fl4 == flid) ||
                              (qq.fl5 == flid)
                         orderby qq.wjdl descending, qq.scrq descending
                         select qq;
                results = gg.Take(1000);
        }
        else
        {
            var gg = from qq in this.domainService.wn_gyzyfbs
                     where ((qq.scdw == keyword))&&((qq.fl1 == flid)||
                      (qq.fl2 == flid) ||
                        (qq.fl3 == flid) ||
                         (qq.fl4 == flid) ||
                          (qq.fl5 == flid))
                     orderby qq.wjdl descending, qq.scrq descending
                     select qq;
            results = gg.Take(1000);
        }
        BindRecords(visibleFilterCount, results, keyword);
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Threading.Thread .Sleep(200);
                    this.QueryStatusText.Text = "";
               }
               catch (Exception ex)
               {
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }

                }

 /// <summary>
 /// Differs from the other two searches only in ordering: it sorts by scrq alone, newest first, so
 /// wjdl does not group the list.
 /// </summary>
 private void SearchWithFilterThree()
 {
        try
        {
             visibleFilterCount = 0;
        this.data_zysh.Clear();
        this.data_bt.Clear();
        this.listbox_gywjlb1.Items.Clear();
        this.ApplicantLabel.Text = "";
        if (this.FilterLabel1.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel2.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel3.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel4.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }
        if (this.FilterLabel5.Visibility == Visibility.Visible)
        {
            visibleFilterCount++;
        }

        IEnumerable<ResourceFile> results;
        int flid = filterId;
        this.QueryStatusText.Text = "正在获取作业标准类别";
               if ((GlobalState.yhm == "超级管理员"))
        {
                var gg = from qq in this.domainService.wn_gyzyfbs
                         where (qq.fl1 == flid) ||
                          (qq.fl2 == flid) ||
                            (qq.fl3 == flid) ||
                             (qq.fl4 == flid) ||
                              (qq.fl5 == flid)
                         orderby qq.scrq descending
                         select qq;
                // The 1000 limit here keeps the newest uploads by scrq only.
                results = gg.Take(1000);
        }
        else
        {
            var gg = from qq in this.domainService.wn_gyzyfbs
                     where ((qq.scdw == keyword))&&((qq.fl1 == flid)||
                      (qq.fl2 == flid) ||
                        (qq.fl3 == flid) ||
                         (qq.fl4 == flid) ||
                          (qq.fl5 == flid))
                     orderby qq.scrq descending
                     select qq;
            results = gg.Take(1000);
        }
        BindRecords(visibleFilterCount, results, keyword);
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Threading.Thread .Sleep(200);
                    this.QueryStatusText.Text = "";
               }
               catch (Exception ex)
               {
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }
 }


 }

}

#pragma warning restore 1591
