/*
 * Fills the classification page's resource grid and responds when its selection changes.
 * BindRecords turns server ResourceFile rows into ResourceItem rows in data_zysh, splitting each
 * Remark on '|' into up to five display cells. A space-separated title string names those cells'
 * columns, and the method sets their widths. The grid and its pager share one PagedCollectionView
 * over data_zysh. When the selected row changes, its '|'-separated sqyhm text is split into person
 * records and department entries, and its paired file names and URLs fill a file list box. The
 * refresh button starts an asynchronous reload that OnRefreshLoaded handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Web;
using Jalrafen;
using System.ServiceModel.DomainServices.Client;


namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        /// <summary>
        /// i is the number of Remark parts to show and of visible columns, handled for 1 to 5; bt
        /// supplies the header texts; any exception inside is reported in a message box instead of
        /// being thrown to the caller.
        /// </summary>
        private void BindRecords(int i, IEnumerable<ResourceFile> job, string bt)
        {
            try
            {
                // data_bt is cleared so that data_bt[0] below is this call's header row;
                // data_zysh, by contrast, is only appended to in this method.
                data_bt.Clear();
                // Count() enumerates job; on an empty or null result the grid is hidden and the
                // method returns before data_zysh, the view or the pager are touched.
                if (job == null || job.Count() == 0)
                {
                    datagrid_xszy.Visibility = Visibility.Collapsed;

                    MessageBox.Show("未查询到相关资源信息~", "提示", MessageBoxButton.OK);
                    return;
                }
                else datagrid_xszy.Visibility = Visibility.Visible;
                // Only spaces separate headers; full-width commas become ASCII commas but do not
                // split, so "A，B C" yields the two headers "A,B" and "C", and a double space
                // yields an empty header part.
                string titleLine = bt.Replace("，", ",").Trim();
                string[] qq = titleLine.Split(' ');
                // Header rows are built for one to five parts only; with any other count nothing
                // is added, and the later data_bt[0] lookup throws into the catch.
                switch (qq.Length)
                {
                    case 1:
                        CategoryItem bs11 = new CategoryItem() { bb1 = qq[0] };
                        data_bt.Add(bs11);
                        break;
                    case 2:
                        CategoryItem bs12 = new CategoryItem() { bb1 = qq[0], bb2 = qq[1] };
                        data_bt.Add(bs12);
                        break;
                    case 3:
                        CategoryItem bs13 = new CategoryItem() { bb1 = qq[0], bb2 = qq[1], bb3 = qq[2] };
                        data_bt.Add(bs13);
                        break;
                    case 4:
                        CategoryItem bs14 = new CategoryItem() { bb1 = qq[0], bb2 = qq[1], bb3 = qq[2],bb4=qq[3] };
                        data_bt.Add(bs14);
                        break;
                    case 5:
                        CategoryItem bs15 = new CategoryItem() { bb1 = qq[0], bb2 = qq[1], bb3 = qq[2],bb4=qq[3],bb5=qq[4] };
                        data_bt.Add(bs15);
                        break;
                }
                // i decides how many '|' parts of each Remark become aa1..aa5; for example Remark
                // "a|b|c" with i = 2 gives aa1 "a" and aa2 "b" and drops "c", while a Remark with
                // fewer than i parts throws after earlier rows were already added.
                switch (i)
                {
                    case 1:
                        foreach (var cc in job)
                        {
                            // Apart from the aa cells, every case copies the same ResourceFile
                            // fields unchanged, so a new field must be added to all five cases.
                            ResourceItem cysh = new ResourceItem()
                            {
                                aa1 = cc.Remark.Split('|')[0],
                                ID = cc.ID,
                                fbyh = cc.FileName,
                                fileurl = cc.fileurl,
                                lbid = cc.CategoryId,
                                sfsh = cc.IsReviewed,
                                shyhm = cc.ReviewerName,
                                sj = cc.UploadTime,
                                sqyhm = cc.ApplicantName,
                                yswjm = cc.OriginalFileName,
                                sqbm = cc.ApplicantDepartment,
                                xzjf = cc.DownloadCount,
                                schz=cc.ReviewStatus,
                                sctc=cc.ReviewLevel
                            };
                            data_zysh.Add(cysh);
                        }
                        break;
                    case 2:
                        foreach (var cc in job)
                        {
                            ResourceItem cysha = new ResourceItem()
                            {
                                aa1 = cc.Remark.Split('|')[0],
                                aa2 = cc.Remark.Split('|')[1],
                                ID = cc.ID,
                                fbyh = cc.FileName,
                                fileurl = cc.fileurl,
                                lbid = cc.CategoryId,
                                sfsh = cc.IsReviewed,
                                shyhm = cc.ReviewerName,
                                sj = cc.UploadTime,
                                sqyhm = cc.ApplicantName,
                                yswjm = cc.OriginalFileName,
                                sqbm = cc.ApplicantDepartment,
                                xzjf = cc.DownloadCount,
                                schz=cc.ReviewStatus,
                                sctc=cc.ReviewLevel
                            };
                            data_zysh.Add(cysha);
                        }
                        break;
                    case 3:
                        foreach (var cc in job)
                        {
                            ResourceItem cysh = new ResourceItem()
                            {
                                aa1 = cc.Remark.Split('|')[0],
                                aa2 = cc.Remark.Split('|')[1],
                                aa3 = cc.Remark.Split('|')[2],
                                ID = cc.ID,
                                fbyh = cc.FileName,
                                fileurl = cc.fileurl,
                                lbid = cc.CategoryId,
                                sfsh = cc.IsReviewed,
                                shyhm = cc.ReviewerName,
                                sj = cc.UploadTime,
                                sqyhm = cc.ApplicantName,
                                yswjm = cc.OriginalFileName,
                                sqbm = cc.ApplicantDepartment,
                                xzjf = cc.DownloadCount,
                                schz=cc.ReviewStatus,
                                sctc=cc.ReviewLevel
                            };
                            data_zysh.Add(cysh);
                        }
                        break;
                    case 4:
                        foreach (var cc in job)
                        {
                            ResourceItem cysh = new ResourceItem()
                            {
                                aa1 = cc.Remark.Split('|')[0],
                                aa2 = cc.Remark.Split('|')[1],
                                aa3 = cc.Remark.Split('|')[2],
                                aa4 = cc.Remark.Split('|')[3],
                                ID = cc.ID,
                                fbyh = cc.FileName,
                                fileurl = cc.fileurl,
                                lbid = cc.CategoryId,
                                sfsh = cc.IsReviewed,
                                shyhm = cc.ReviewerName,
                                sj = cc.UploadTime,
                                sqyhm = cc.ApplicantName,
                                yswjm = cc.OriginalFileName,
                                sqbm = cc.ApplicantDepartment,
                                xzjf = cc.DownloadCount,
                                schz = cc.ReviewStatus,
                                sctc = cc.ReviewLevel
                            };
                            data_zysh.Add(cysh);
                        }
                        break;
                    case 5:
                        foreach (var cc in job)
                        {
                            ResourceItem cysh = new ResourceItem()
                            {
                                aa1 = cc.Remark.Split('|')[0],
                                aa2 = cc.Remark.Split('|')[1],
                                aa3 = cc.Remark.Split('|')[2],
                                aa4 = cc.Remark.Split('|')[3],
                                aa5 = cc.Remark.Split('|')[4],
                                ID = cc.ID,
                                fbyh = cc.FileName,
                                fileurl = cc.fileurl,
                                lbid = cc.CategoryId,
                                sfsh = cc.IsReviewed,
                                shyhm = cc.ReviewerName,
                                sj = cc.UploadTime,
                                sqyhm = cc.ApplicantName,
                                yswjm = cc.OriginalFileName,
                                sqbm = cc.ApplicantDepartment,
                                xzjf = cc.DownloadCount,
                                schz = cc.ReviewStatus,
                                sctc = cc.ReviewLevel
                            };
                            data_zysh.Add(cysh);
                        }
                        break;
                }

                // A new view is built over the whole of data_zysh on each call, and Refresh
                // applies the page size before the view is bound.
                itemListView = new PagedCollectionView(data_zysh);
                itemListView.PageSize = pageSize;
                itemListView.Refresh();
                datagrid_xszy.ItemsSource = itemListView;
                // Selecting row 0 raises datagrid_xszy_SelectionChanged whenever the selection
                // changes, so the file list and applicant lists follow the first row.
                datagrid_xszy.SelectedIndex = 0;
                // The pager shares the grid's view, so changing pages changes the rows the grid
                // shows.
                datapager_xzfy.Source = itemListView;
                // The first i columns split 688 units evenly and the rest are collapsed with width
                // 0 (0 / i is 0): i = 1 gives 688, 2 gives 344, 3 about 229.33, 4 gives 172 and 5
                // gives 137.6; columns 0 to 4 must exist in the grid.
                switch (i)
                {
                    case 1:
                        datagrid_xszy.Columns[0].Width = new DataGridLength((double)(688) / i);
                        // Headers come from bb1..bbi of the header row, so a title with fewer
                        // parts than i leaves the later headers unset.
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[1].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength((double)(0) / i);
                        break;
                    case 2:
                        datagrid_xszy.Columns[0].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength((double)(0) / i);
                        break;
                    case 3:
                        datagrid_xszy.Columns[0].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Width = new DataGridLength((double)(0) / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength((double)(0) / i);
                        break;
                    case 4:
                        datagrid_xszy.Columns[0].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Width = new DataGridLength((double)(0) / i);
                        break;
                    // With five columns all are visible, so no widths are zeroed.
                    case 5:
                        datagrid_xszy.Columns[0].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength((double)(688) / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                        datagrid_xszy.Columns[4].Header = data_bt[0].bb5;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Visible;
                        break;
                }
            }
            catch (Exception ex)
            {
                // By this point the grid may already be partly rebuilt, because rows and bindings
                // are not rolled back.
                MessageBox.Show("出错：" + ex.Message);
            }
        }


      
        
        /// <summary>
        /// Has no body, so releasing the mouse on the grid does nothing here.
        /// </summary>
        private void datagrid_xszy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }


        /// <summary>
        /// Rebuilds the applicant lists and the file list for the newly selected row; any failure
        /// clears the file list and returns without a message.
        /// </summary>
        private void datagrid_xszy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The rating and download flags and category3Filter restart for each newly
                // selected resource.
                ratingsSubmitted = 0;
                downloadsCounted = 0;
                category3Filter = "";
              
                // Labels and both applicant lists are cleared before the selection is read, so a
                // failed read leaves them empty rather than showing the previous row.
                ApplicantLabel.Text = "";
                data_sqsyyh.Clear();
                data_sqsybm.Clear();
                // gyzysh_bt and cs hold the same selected row; when nothing is selected the cast
                // yields null and reading cs.sqyhm throws into the outer catch.
                gyzysh_bt = (ResourceItem)datagrid_xszy.SelectedItem;
                ResourceItem cs = (ResourceItem)datagrid_xszy.SelectedItem;
                applicantList = cs.sqyhm;
                string smm = cs.sqyhm;
                // The query is deferred, so HasKeyword runs for each '|' entry only as the foreach
                // below walks it.
                IEnumerable<string> these = from i in smm.Split('|') where HasKeyword(i) select i;
                foreach (var s in these)
                {
                    // The first three space-separated parts go to yhm, xm and bm in that order; an
                    // entry with fewer than three parts throws into the outer catch, keeping
                    // records added before it.
                    ApplicantRecord cyd = new ApplicantRecord()
                    {
                        yhm = s.Split(' ')[0],
                        xm = s.Split(' ')[1],
                        bm = s.Split(' ')[2]
                    };
                    data_sqsyyh.Add(cyd);
                }



                // Entries for which LacksKeyword holds are kept whole as department rows, ordered
                // by the value GetPrefixTwo returns for each.
                var bm1 = from i in cs.sqyhm.Split('|') where LacksKeyword(i) orderby GetPrefixTwo(i) select i;

                foreach (var bm in bm1)
                {
                    ApplicantDepartment cyd = new ApplicantDepartment()
                    {
                        bm = bm
                    };
                    data_sqsybm.Add(cyd);
                }


                // sfsh is nullable; a null value counts as not reviewed.
                bool sfsh = cs.sfsh == true;
                try
                {
                    // File names and URLs are matched by position; the loop runs over the URL
                    // count, so extra names are ignored and too few names throw into the inner
                    // catch.
                    string[] wjsjssj = cs.yswjm.Split('|');
                    string[] wjjj = cs.fileurl.Split('|');
                    listbox_gywjlb1.Items.Clear();
                    for (int i = 0; i < wjjj.Length; i++)
                    {
                        TextBlock item = new TextBlock();
                        item.FontSize = 12;
                        // The URL rides in Tag while the name is shown, so handlers of the list
                        // box can read the link from the chosen TextBlock.
                        item.Tag = wjjj[i];
                        item.Text = wjsjssj[i];
                        listbox_gywjlb1.Items.Add(item);
                    }
                }
                catch
                {
                    // Clears any partly filled file list so no half-built list is left visible.
                    listbox_gywjlb1.Items.Clear();
                    return;
                }



            }
            catch
            {
                // A failure anywhere above, including a null selection, ends with an empty file
                // list.
                listbox_gywjlb1.Items.Clear();
                return;
            }
        }

        /// <summary>
        /// Reloads all resources from the server. The result is handled asynchronously by
        /// OnRefreshLoaded.
        /// </summary>
        private void btn_tbsx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QueryStatusText.Text = "正在刷新资源~";

                // Each click replaces the domainService field with a new context, so later calls
                // through the field use this one.
                domainService = new DomainService1();
                var dd = domainService.Load<ResourceFile>(domainService.GetWn_gyzyfbQuery());
                // The catch covers only creating the context and starting the load; the loaded
                // data and any load error arrive later through the Completed event.
                dd.Completed += OnRefreshLoaded;
            }
            catch
            {
                return;
            }
        }


        /// <summary>
        /// Has no body, so pressing the mouse on the file list does nothing here.
        /// </summary>
        private void listbox_gywjlb1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
