/*
 * Fills the category page's result grid with shared resource records and drives the detail panels
 * for whichever row is selected. BindFiles turns a space-separated title string into one header
 * item in data_bt and maps each ResourceFile into a ResourceItem whose first i display fields come
 * from its '|'-separated Remark. It then wraps data_zysh in a PagedCollectionView shared by the
 * grid and its pager, and sizes, titles and shows the first i columns. Selecting a row resets
 * per-selection state and splits that row's applicant string into user and department lists, and
 * its file names and URLs into a list box. The re-query button reloads records through
 * DomainService1, with ClearQueryStatus handling completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Web;
using Jalrafen;
using System.Windows.Data;
using Microsoft.Expression.Media;
using System.Windows.Browser;
using System.Net.Browser;



namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        #region gyzy wjlb     

        #region 分项显示列表
        /// <summary>
        /// i is the number of display columns, from 1 to 5; it sets both how many Remark segments
        /// each row copies and how many grid columns are shown. bbb is the header text, one word
        /// per column. For an i outside 1 to 5 the switches match no case, so no rows are added and
        /// the column layout is left as it was.
        /// </summary>
        private void BindFiles(int i, IEnumerable<ResourceFile> wn_gyzyfb, string bbb)
        {
            // Any exception thrown below, for example an index past the end of a split Remark or
            // header array, is caught at the end of the method and shown to the user with its
            // message.
            try
            {
                #region gyfbt

                // Cleared first so that data_bt[0], read when titling the columns, is always the
                // header built in this call.
                data_bt.Clear();
                // Count() walks the whole sequence. With null or no records the grid is hidden and
                // the method returns before any rows, paging or columns are touched, leaving
                // data_bt empty.
                if (wn_gyzyfb == null || wn_gyzyfb.Count() == 0)  
                {
                    datagrid_xszy.Visibility = Visibility.Collapsed;
                    MessageBox.Show("暂无共享资源信息，请修改查询条件后点击按钮'重新查询'！", "点击'重新查询'", MessageBoxButton.OK);
                    return;
                }
                datagrid_xszy.Visibility = Visibility.Visible;

                // " | " is collapsed to "|" before splitting on single spaces, so a '|'-joined
                // pair stays one title. Example: "Name | Dept Time" becomes "Name|Dept Time",
                // which splits into "Name|Dept" and "Time", two titles. Repeated inner spaces
                // produce empty entries that still count.
                string value = bbb.Replace(" | ", "|").Trim();
                string[] aName = value.Split(' ');
                // The number of words picks how many bb fields are filled. More than five words
                // matches no case, and no header item is added.
                switch (aName.Count())
                {
                    case 1:
                        CategoryItem bt1 = new CategoryItem() { bb1 = aName[0] };
                        data_bt.Add(bt1);
                        break;
                    case 2:
                        CategoryItem bt2 = new CategoryItem() { bb1 = aName[0], bb2 = aName[1] };
                        data_bt.Add(bt2);
                        break;
                    case 3:
                        CategoryItem bt3 = new CategoryItem() { bb1 = aName[0], bb2 = aName[1], bb3 = aName[2] };
                        data_bt.Add(bt3);
                        break;
                    case 4:
                        CategoryItem bt4 = new CategoryItem() { bb1 = aName[0], bb2 = aName[1], bb3 = aName[2], bb4 = aName[3] };
                        data_bt.Add(bt4);
                        break;
                    case 5:
                        CategoryItem bt5 = new CategoryItem() { bb1 = aName[0], bb2 = aName[1], bb3 = aName[2], bb4 = aName[3], bb5 = aName[4] };
                        data_bt.Add(bt5);
                        break;
                }
                #endregion

                #region gyfblb

                // Each record becomes one ResourceItem appended to data_zysh. Remark is split on
                // '|' and its first i segments go to aa1 through aaI in order. Example: Remark
                // "x|y|z" with i = 3 gives aa1 = x, aa2 = y, aa3 = z. The remaining fields are
                // copied across unchanged.
                switch (i)
                {
                    // Only aa1 is filled here. A Remark with no '|' still works, because Split
                    // returns the whole string as its first segment.
                    case 1:
                        foreach (var item in wn_gyzyfb)
                        {
                            ResourceItem dp = new ResourceItem
                            {
                                aa1 = item.Remark.Split('|')[0],
                                ID = item.ID,
                                fbyh = item.FileName,
                                fileurl = item.fileurl,
                                lbid = item.CategoryId,
                                sfsh =item.IsReviewed,
                                shyhm = item.ReviewerName,
                                sj = item.UploadTime,
                                sqyhm = item.ApplicantName,  
                                yswjm=item.OriginalFileName,  
                                sqbm = item.ApplicantDepartment,  
                                xzjf=item.DownloadCount,  
                                schz=item.ReviewStatus, 
                                sctc = item.ReviewLevel
                            };
                            data_zysh.Add(dp);
                        }
                        break;
                    case 2:
                        foreach (var item in wn_gyzyfb)
                        {
                            ResourceItem dp = new ResourceItem
                            {
                                aa1 = item.Remark.Split('|')[0],
                                aa2 = item.Remark.Split('|')[1],
                                ID = item.ID,
                                fbyh = item.FileName,
                                fileurl = item.fileurl,
                                lbid = item.CategoryId,
                                sfsh = item.IsReviewed,
                                shyhm = item.ReviewerName,
                                sj = item.UploadTime,
                                sqyhm = item.ApplicantName, 
                                yswjm=item.OriginalFileName,  
                                sqbm = item.ApplicantDepartment, 
                                xzjf=item.DownloadCount,   
                                schz=item.ReviewStatus,  
                                sctc = item.ReviewLevel
                            };
                            data_zysh.Add(dp);
                        }
                        break;
                    case 3:
                        foreach (var item in wn_gyzyfb)
                        {
                            ResourceItem dp = new ResourceItem
                            {
                                aa1 = item.Remark.Split('|')[0],
                                aa2 = item.Remark.Split('|')[1],
                                aa3 = item.Remark.Split('|')[2],
                                ID = item.ID,
                                fbyh = item.FileName,
                                fileurl = item.fileurl,
                                lbid = item.CategoryId,
                                sfsh = item.IsReviewed,
                                shyhm = item.ReviewerName,
                                sj = item.UploadTime,
                                sqyhm = item.ApplicantName,   
                                yswjm=item.OriginalFileName, 
                                sqbm = item.ApplicantDepartment,  
                                xzjf=item.DownloadCount,   
                                schz=item.ReviewStatus,  
                                sctc = item.ReviewLevel
                            };
                            data_zysh.Add(dp);
                        }
                        break;
                    case 4:
                        foreach (var item in wn_gyzyfb)
                        {
                            ResourceItem dp = new ResourceItem
                            {
                                aa1 = item.Remark.Split('|')[0],
                                aa2 = item.Remark.Split('|')[1],
                                aa3 = item.Remark.Split('|')[2],
                                aa4 = item.Remark.Split('|')[3],
                                ID = item.ID,
                                fbyh = item.FileName,
                                fileurl = item.fileurl,
                                lbid = item.CategoryId,
                                sfsh = item.IsReviewed,
                                shyhm = item.ReviewerName,
                                sj = item.UploadTime,
                                sqyhm = item.ApplicantName,  
                                yswjm=item.OriginalFileName,  
                                sqbm = item.ApplicantDepartment,    
                                xzjf=item.DownloadCount, 
                                schz=item.ReviewStatus,  
                                sctc = item.ReviewLevel
                            };
                            data_zysh.Add(dp);
                        }
                        break;
                    case 5:
                        foreach (var item in wn_gyzyfb)
                        {
                            ResourceItem dp = new ResourceItem
                            {
                                aa1 = item.Remark.Split('|')[0],
                                aa2 = item.Remark.Split('|')[1],
                                aa3 = item.Remark.Split('|')[2],
                                aa4 = item.Remark.Split('|')[3],
                                aa5 = item.Remark.Split('|')[4],
                                ID = item.ID,
                                fbyh = item.FileName,
                                fileurl = item.fileurl,
                                lbid = item.CategoryId,
                                sfsh = item.IsReviewed,
                                shyhm = item.ReviewerName,
                                sj = item.UploadTime,
                                sqyhm = item.ApplicantName,   
                                yswjm=item.OriginalFileName,
                                sqbm = item.ApplicantDepartment,  
                                xzjf=item.DownloadCount,    
                                schz=item.ReviewStatus,  
                                sctc = item.ReviewLevel
                            };
                            data_zysh.Add(dp);
                        }
                        break;
                }
                #endregion

                #region 控件显示
                // The grid and the pager share this one view, so turning pages in datapager_xzfy
                // changes the rows the grid shows. PageSize comes from the pageSize field.
                this.itemListView = new PagedCollectionView(data_zysh);  // PagedCollectionView为集合增加分页支持
                this.itemListView.PageSize = pageSize;
                this.itemListView.Refresh();
                this.datagrid_xszy.ItemsSource = this.itemListView;

                // Runs after ItemsSource is set, so index 0 refers to the first row of the new
                // view and the detail panels load that record.
                datagrid_xszy.SelectedIndex = 0;

                this.datapager_xzfy.Source = this.itemListView;

                // Splits a fixed 688 pixel width evenly among the i visible columns and titles
                // them from data_bt[0]. Columns beyond i are collapsed.
                switch (i)
                {
                    case 1:
                        // With i = 1 the single column gets 688 / 1 = 688 pixels. With i = 4 each
                        // column gets 688 / 4 = 172.
                        datagrid_xszy.Columns[0].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        // 0d / i is always 0, so hidden columns also take no width.
                        datagrid_xszy.Columns[1].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / i);
                        break;
                    case 2:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / i);
                        break;
                    case 3:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / i);
                        break;
                    case 4:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / i);
                        break;
                    case 5:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(688d / i);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(688d / i);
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
                #endregion

            }
            catch (Exception ex)
            {
                // Catches anything thrown while binding, so a bad record stops the rest of the
                // binding but does not leave the exception unhandled.
                MessageBox.Show("查询当前请求数据出错！" + ex.Message);
            }
        }

        #region 选中列表项，进入审核         
        /// <summary>
        /// Left empty, so releasing the mouse on the grid does nothing. Row loading happens in the
        /// SelectionChanged handler below.
        /// </summary>
        private void datagrid_xszy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion
        #endregion

        //加载数据
        private void datagrid_xszy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If the grid has no selected item, the cast gives null and reading sqyhm throws. That
            // lands in the outer catch, which clears the file list.
            try
            {
                // Resets the per-selection counters, the applicant key and text, and both
                // applicant lists, so nothing from the previously selected row carries over.
                ratingsSubmitted = 0;
                downloadsCounted = 0;
                applicantKey = "";
                ApplicantInfoText.Text = "";
                data_sqsyyh.Clear();
                data_sqsybm.Clear();

                // The selected row is kept in selectedFile for use outside this handler.
                selectedFile = (ResourceItem)datagrid_xszy.SelectedItem;

                ResourceItem gyzysh = (ResourceItem)datagrid_xszy.SelectedItem;
                applicantField = gyzysh.sqyhm;

                #region 显示申请用户
                string sqr = gyzysh.sqyhm;
                // sqyhm holds '|'-separated entries. Those accepted by IsKeywordPresent are read
                // as "username name department" split on single spaces. An entry with fewer than
                // three words throws here and ends the whole handler through the outer catch.
                IEnumerable<string> nn1 = sqr.Split('|').Where(IsKeywordPresent);
                foreach (var item in nn1)
                {
                    ApplicantRecord dp = new ApplicantRecord();
                    dp.yhm = item.Split(' ')[0];
                    dp.xm = item.Split(' ')[1];
                    dp.bm = item.Split(' ')[2];
                    data_sqsyyh.Add(dp);
                }
                #endregion

                #region 显示申请部门
                string s = gyzysh.sqyhm;
                // The same sqyhm entries are filtered again, this time with IsKeywordAbsent, and
                // ordered by the key TakePrefix returns. Each surviving entry becomes one
                // department row as-is.
                IEnumerable<string> nn2 = s.Split('|').Where(IsKeywordAbsent);
                var s2 = nn2.OrderBy(TakePrefix);

                foreach (var item in s2)
                {
                    ApplicantDepartment dp = new ApplicantDepartment() { bm = item };
                    data_sqsybm.Add(dp);
                }
                #endregion

                // A null sfsh counts as not reviewed.
                bool sfsh = gyzysh.sfsh == true;
                try
                {
                    #region 显示文件信息列表
                    // yswjm and fileurl are parallel '|'-separated lists, where name k belongs to
                    // URL k. Example: yswjm "a.doc|b.xls" with fileurl "u1|u2" gives two items
                    // showing "a.doc" and "b.xls".
                    string[] aaa = gyzysh.yswjm.Split('|');  //yswjm
                    string[] bbb = gyzysh.fileurl.Split('|');
                    listbox_gywjlb1.Items.Clear();
                    // The loop runs over the URL count. If there are fewer names than URLs, aaa[i]
                    // throws and the inner catch empties the list, rather than leaving it half
                    // built.
                    for (int i = 0; i < bbb.Length; i++)
                    {
                        TextBlock t0 = new TextBlock();
                        t0.FontSize = 12.0;
                        // The URL rides in Tag while Text shows the name, so a handler can get the
                        // link from the clicked TextBlock.
                        t0.Tag = bbb[i];
                        t0.Text = aaa[i];
                        listbox_gywjlb1.Items.Add(t0);
                    }
                    #endregion
                }
                catch
                {
                    // A failure while building the file list empties it, but the applicant lists
                    // built above are kept.
                    listbox_gywjlb1.Items.Clear();
                }
            }
            catch
            {
                // Any earlier failure, including having no selection, also leaves the file list
                // empty.
                listbox_gywjlb1.Items.Clear();
            }
        }
        #endregion

        #region 重新查询        
                
        //查询
        private void btn_tbsx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The status text is shown before the load starts. ClearQueryStatus runs when the
                // load finishes.
                QueryProgressBlock.Text = "正在重新查询内容...";
                // A fresh DomainService1 is created for every query, so entities loaded earlier
                // are not merged into this load. ClearQueryStatus handles the result when the
                // load completes.
                domainContext = new DomainService1();
                domainContext.Load(domainContext.GetWn_gyzyfbQuery()).Completed += new EventHandler(ClearQueryStatus);
            }
            catch
            {
            }
        }
        #endregion        

        /// <summary>
        /// Left empty, so pressing on the file list does nothing here.
        /// </summary>
        private void listbox_gywjlb1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
    }  
}
