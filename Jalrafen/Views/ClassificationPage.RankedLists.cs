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
    using Jalrafen;
using System.Linq;

    public partial class ClassificationPage : Page
    {
/// <summary>
/// Clears the previous results, counts the visible filter labels, then lists the reviewed files of
/// category filterId. Files are ordered by download count, then by newest upload, and at most 1000
/// are kept.
/// </summary>
private void ListMostDownloaded()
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
               // Only this exact user name skips the applicant restriction. Any other name,
               // including an empty one, takes the restricted branch.
               if ((GlobalState.yhm == "超级管理员"))
        {
                var gg = this.domainService.wn_gyzyfbs
                         .Where(new CategoryFilterOne { flid = flid }.MatchesId)
                         .OrderByDescending(SelectDownloadCount16)
                         .ThenByDescending(SelectDate16);
                // Take comes after the ordering, so the 1000 kept are the most downloaded and,
                // among equal counts, the most recent. Files beyond that are dropped.
                results = gg.Take(1000);
        }
        else
        {
            // Same query as above, but it also requires the file's applicants to hold the user's
            // department or name, so other users see only those files.
            var gg = this.domainService.wn_gyzyfbs
                     .Where(new CategoryFilterOne { flid = flid }.MatchesCodeExcluded)
                     .OrderByDescending(SelectDownloadCount17)
                     .ThenByDescending(SelectDate17);
            results = gg.Take(1000);
        }
        // The same keyword is passed on to BindRecords for both branches.
        BindRecords(visibleFilterCount, results, keyword);
        // The query is kept so later actions can reuse the last result set without rebuilding it.
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                    clearTimer.Tick += delegate { clearTimer.Stop(); this.QueryStatusText.Text = ""; };
                    clearTimer.Start();
               }
               catch (Exception ex)
               {
                   this.QueryStatusText.Text = "";
                   // Any failure in clearing, counting, querying or binding ends here. The user
                   // sees only the exception message.
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }

                }
 /// <summary>
 /// Same as ListMostDownloaded, but ordered by the count of good ratings (ReviewStatus), then by
 /// newest upload.
 /// </summary>
 private void ListBestRated()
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
                var gg = this.domainService.wn_gyzyfbs
                         .Where(new CategoryFilterTwo { flid = flid }.MatchesId)
                         .OrderByDescending(SelectRating01)
                         .ThenByDescending(SelectDate18);
                results = gg.Take(1000);
        }
        else
        {
            var gg = this.domainService.wn_gyzyfbs
                     .Where(new CategoryFilterTwo { flid = flid }.MatchesCodeExcluded)
                     .OrderByDescending(SelectRating02)
                     .ThenByDescending(SelectDate19);
            results = gg.Take(1000);
        }
        BindRecords(visibleFilterCount, results, keyword);
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                    clearTimer.Tick += delegate { clearTimer.Stop(); this.QueryStatusText.Text = ""; };
                    clearTimer.Start();
               }
               catch (Exception ex)
               {
                   this.QueryStatusText.Text = "";
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }

                }

 /// <summary>
 /// Differs from the other two searches only in ordering: it sorts by upload time alone, newest
 /// first, so the download count does not group the list.
 /// </summary>
 private void ListNewest()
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
                var gg = this.domainService.wn_gyzyfbs
                         .Where(new CategoryFilterOne { flid = flid }.MatchesId)
                         .OrderByDescending(SelectDate20);
                // The 1000 limit here keeps the newest uploads only.
                results = gg.Take(1000);
        }
        else
        {
            var gg = this.domainService.wn_gyzyfbs
                     .Where(new CategoryFilterOne { flid = flid }.MatchesCodeExcluded)
                     .OrderByDescending(SelectDate21);
            results = gg.Take(1000);
        }
        BindRecords(visibleFilterCount, results, keyword);
        this.lastResults = results;

        this.QueryStatusText.Text = "获取完成，列表渲染中";
                    System.Windows.Threading.DispatcherTimer clearTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
                    clearTimer.Tick += delegate { clearTimer.Stop(); this.QueryStatusText.Text = ""; };
                    clearTimer.Start();
               }
               catch (Exception ex)
               {
                   this.QueryStatusText.Text = "";
                   MessageBox.Show(ex.Message,"提示",MessageBoxButton.OK);
               }
 }


 }

}

#pragma warning restore 1591
