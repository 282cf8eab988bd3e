/*
 * Loads a set of resource file records into a paged data grid on the audit page and sets up the
 * grid's category columns to match. LoadRecords first turns a heading string into a single heading
 * item in data_bt. It then maps each ResourceFile to a ResourceItem in data_zysh, copying between
 * one and five category parts taken from its Remark. It wraps data_zysh in a PagedCollectionView
 * that the grid and the pager share, and finally sizes, labels and shows or hides the five level
 * columns. data_bt, data_zysh, itemListView and pageSize are fields of the page that this code
 * reads and replaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Silverlight.Web;
using Jalrafen;
using System.Windows.Data;
using System.Windows.Printing;
using System.Windows.Input;
using System.Windows.Browser;
using Microsoft.Windows;
namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// levelCount is the number of category levels, from 1 to 5. It selects how many Remark
        /// parts are read for each row and how many grid columns are shown. Values outside 1 to 5
        /// add no rows and change no columns. The headings come from text, so levelCount should
        /// equal the number of parts text splits into, or the column switch reads heading fields
        /// that were never set.
        /// </summary>
        private void LoadRecords(int levelCount, IEnumerable<ResourceFile> list,String text)
        {
            // Every step below runs inside this try, so any exception thrown while parsing text or
            // Remark, or while indexing data_bt, ends up as a message box instead of leaving the
            // method.
            try
            {
                // Only data_bt is emptied here, so that data_bt[0] in the column switch is the
                // heading item built by this call. Because this happens before the empty check, an
                // empty result also leaves no heading item behind.
                data_bt.Clear();
                // The null test comes first and || short-circuits, so Count() is never called on a
                // null list. Count() may walk the whole sequence, and the foreach below walks it
                // again.
                if ((list == null || list.Count() == 0))
                {
                    // On an empty result only the grid is hidden and a message is shown. The rows,
                    // the view, the pager and the column setup stay as they were.
                    datagrid_xszy.Visibility = Visibility.Collapsed;
                    MessageBox.Show("没有找到指定数据!", "提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    datagrid_xszy.Visibility = Visibility.Visible;
                    
                    // Tildes become spaces and the outer spaces are trimmed, so "A~B~C" becomes "A
                    // B C" and splits into three parts. Adjacent tildes produce empty parts, so
                    // "A~~B" splits into "A", "" and "B", which is three parts. An empty text
                    // gives one empty part, and a null text throws into the catch.
                    string fl= text.Replace("~"," ").Trim();
                    string[] fls = fl.Split(' ');
                    // The number of parts picks how many heading fields are filled, bb1 up to bb5.
                    // For more than five parts no case matches and no heading item is added, so
                    // the later data_bt[0] read throws into the catch.
                    switch (fls.Length)
                    {
                        case 1:
                            CategoryItem fl1=new CategoryItem{
                                bb1=fls[0]
                            };
                            data_bt.Add(fl1);
                            break;
                        case 2:
                            CategoryItem fl2 = new CategoryItem
                            {
                                bb1 = fls[0],
                                bb2 = fls[1]
                            };
                            data_bt.Add(fl2);
                            break;
                        case 3:
                            CategoryItem fl3 = new CategoryItem
                            {
                                bb1 = fls[0],
                                bb2 = fls[1],
                                bb3 = fls[2]
                            };
                            data_bt.Add(fl3);
                            break;
                        case 4:
                            CategoryItem fl4 = new CategoryItem
                            {
                                bb1 = fls[0],
                                bb2 = fls[1],
                                bb3 = fls[2],
                                bb4 = fls[3]
                            };
                            data_bt.Add(fl4);
                            break;
                        case 5:
                            CategoryItem fl5 = new CategoryItem
                            {
                                bb1 = fls[0],
                                bb2 = fls[1],
                                bb3 = fls[2],
                                bb4 = fls[3],
                                bb5 = fls[4]
                            };
                            data_bt.Add(fl5);
                            break;

                    }
                    // Case N reads Remark parts 0 to N-1, split on '|', into aa1 to aaN. For
                    // example, a Remark of "A|B|C" with levelCount 2 gives aa1 = "A" and aa2 =
                    // "B", and "C" is ignored. A Remark with fewer than levelCount parts throws
                    // IndexOutOfRangeException into the catch. Items added before that one stay in
                    // data_zysh, and the grid is not rebound.
                    switch (levelCount)
                    {
                        case 1:
                            foreach (ResourceFile item in list)
                            {
                                // Only the aa fields differ between the cases. The same ten
                                // properties, from ID through sqbm, are copied straight from the
                                // ResourceFile in every case.
                                var zgcg = new ResourceItem
                                {
                                    aa1 = item.Remark.Split('|')[0],
                                    ID=item.ID,
                                    fbyh=item.FileName,
                                    fileurl=item.fileurl,
                                    lbid=item.CategoryId,
                                    sfsh=item.IsReviewed,
                                    shyhm=item.ReviewerName,
                                    sj=item.UploadTime,
                                    sqyhm=item.ApplicantName,
                                    yswjm=item.OriginalFileName,
                                    sqbm=item.ApplicantDepartment,
                                };
                                data_zysh.Add(zgcg);
                            }
                            break;
                        case 2:
                            // With two levels, every Remark must contain at least one '|'. Each aa
                            // line splits the string again, and every split gives the same parts.
                            foreach (ResourceFile item in list)
                            {
                                var zgcg = new ResourceItem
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
                                    yswjm = item.OriginalFileName,
                                    sqbm = item.ApplicantDepartment
                                };
                                data_zysh.Add(zgcg);
                            }
                            break;
                        case 3:
                            // With three levels, every Remark needs at least three '|'-separated
                            // parts, for example "A|B|C".
                            foreach (ResourceFile item in list)
                            {
                                var zgcg = new ResourceItem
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
                                    yswjm = item.OriginalFileName,
                                    sqbm = item.ApplicantDepartment
                                };
                                data_zysh.Add(zgcg);
                            }
                            break;
                        case 4:
                            // With four levels, every Remark needs at least four parts. Any parts
                            // after the fourth are not read.
                            foreach (ResourceFile item in list)
                            {
                                var zgcg = new ResourceItem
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
                                    yswjm = item.OriginalFileName,
                                    sqbm = item.ApplicantDepartment
                                };
                                data_zysh.Add(zgcg);
                            }
                            break;
                        case 5:
                            // With five levels, every Remark needs at least five parts, which is
                            // four separators, for example "A|B|C|D|E".
                            foreach (ResourceFile item in list)
                            {
                                var zgcg = new ResourceItem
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
                                    yswjm = item.OriginalFileName,
                                    sqbm = item.ApplicantDepartment
                                };
                                data_zysh.Add(zgcg);
                            }
                            break;

                    }
                    // A new view is built on each load and replaces the previous itemListView.
                    // PageSize splits data_zysh into pages, so if pageSize were 10, 23 rows would
                    // give three pages of 10, 10 and 3 rows.
                    itemListView = new PagedCollectionView(data_zysh);
                    itemListView.PageSize = pageSize;
                    // Refresh makes the view re-read data_zysh under the new page size before the
                    // grid binds to it.
                    itemListView.Refresh();
                    datagrid_xszy.ItemsSource = itemListView;
                    // The first row is selected so that a row is always current after a load. This
                    // relies on there being at least one row, which the empty check above
                    // guarantees only when levelCount is from 1 to 5.
                    datagrid_xszy.SelectedIndex = 0;
                    // The pager is given the same view object as the grid, so moving between pages
                    // in the pager changes which rows the grid shows.
                    datapager_xzfy.Source = itemListView;
                    // Columns 0 to 4 are taken to be the five level columns. For levelCount N,
                    // columns 0 to N-1 receive a width, a heading from bb1 to bbN and Visible, and
                    // the remaining columns are collapsed. When levelCount is outside 1 to 5, the
                    // columns keep the setup from the previous load.
                    switch (levelCount)
                    {
                        case 1:
                                        // Each visible level column gets an equal share of 688
                                        // pixels, so with levelCount = 1 the one column is 688
                                        // wide, and with levelCount = 4 each column is 172 wide.
                                        // Columns that are not used are both collapsed and set to
                                        // width 0.
                                        datagrid_xszy.Columns[0].Width = new DataGridLength(688.0/levelCount);
                                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[1].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                                        // 0.0 / levelCount is 0 for every levelCount from 1 to 5,
                                        // so this simply gives a zero width.
                                        datagrid_xszy.Columns[1].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[2].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[3].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[4].Width = new DataGridLength(0.0/levelCount);
                            break;
                        // With two levels, each column is 688 / 2 = 344 wide, and columns 2 to 4
                        // are hidden.
                        case 2:
                                        datagrid_xszy.Columns[0].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[1].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[2].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[3].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[4].Width = new DataGridLength(0.0/levelCount);
                            break;
                        case 3:
                                        // With three levels, each column is 688 / 3, about 229.33
                                        // wide. DataGridLength takes the fractional value as it
                                        // is.
                                        datagrid_xszy.Columns[0].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[1].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[2].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[3].Width = new DataGridLength(0.0/levelCount);
                                        datagrid_xszy.Columns[4].Width = new DataGridLength(0.0/levelCount);
                            break;
                        case 4:
                                        // With four levels, only column 4 is collapsed and set to
                                        // zero width.
                                        datagrid_xszy.Columns[0].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[1].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[2].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[3].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                                        datagrid_xszy.Columns[4].Width = new DataGridLength(0.0/levelCount);
                            break;
                        case 5:
                                        // With five levels, all five columns are 137.6 wide and
                                        // visible. No column is collapsed here, so any column
                                        // width left at zero by an earlier load is replaced.
                                        datagrid_xszy.Columns[0].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[1].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[2].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[3].Width = new DataGridLength(688.0 / levelCount);
                                        datagrid_xszy.Columns[4].Width = new DataGridLength(688.0 / levelCount);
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
            }
            catch (Exception ex)
            {

                // Only the exception message is shown. Changes made before the failure are kept:
                // the grid may already be Visible, data_bt may already hold the heading item, and
                // data_zysh may hold rows added before the throw.
                MessageBox.Show(ex.Message);
            }
        }
        private void datagrid_xszy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
