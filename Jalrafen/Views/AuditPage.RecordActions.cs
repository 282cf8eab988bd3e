/*
 * Code-behind for the audit page that works on one grid of resource records. Selecting a row fills
 * the detail panels by splitting the row's '|'- and space-delimited text fields. Three filter
 * buttons clear the panels and reload a filtered view of matchingItems. The delete and modify
 * buttons check the current user's rights, then load the single record by ID from domainService
 * and finish the action in a completion callback. Shared state runs through selectedResource,
 * loadOperation, detailQuery and GlobalState. Most handlers catch every exception and then clear a
 * panel or do nothing; the delete handler shows the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using Beetle.Sl.EditorControl;
using Silverlight.Web;
using Jalrafen;
namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// Rebuilds every detail panel from the newly selected row: applicants and their
        /// departments, review status, reviewer, attached files and publisher.
        /// </summary>
        private void datagrid_xszy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                PublishButton.IsEnabled =true;
                reviewerUserName = "";
                ApplicantInfoText.Text = "";
                // Both collections stay bound to their grids, so they are emptied first; otherwise
                // entries from the previously selected row would remain.
                this.data_sqsyyh.Clear();
                this.data_sqsybm.Clear();
                // With no selection the cast gives null and the next member access throws; the
                // outer catch then ends the handler with only the resets above applied.
                ResourceItem changetype = (ResourceItem)datagrid_xszy.SelectedItem;
                selectedResource = changetype;
                applicantList = changetype.sqyhm;
                string lx = changetype.sqyhm;
                // sqyhm is a '|'-separated list that mixes user entries and department entries;
                // TextContainsMarker keeps the user entries here, and TextLacksMarker picks the
                // rest below.
                string[] yhsz = lx.Split('|').Where(TextContainsMarker).ToArray();//申请用户
                foreach (string item in yhsz)
                {
                    // A user entry splits on spaces, so "u1 Name Dept" gives yhm "u1", xm "Name",
                    // bm "Dept". An entry with fewer than three parts throws out to the outer
                    // catch, leaving every later panel unfilled.
                    ApplicantRecord ty = new ApplicantRecord() { yhm = item.Split(' ')[0], xm = item.Split(' ')[1], bm = item.Split(' ')[2] };
                    this.data_sqsyyh.Add(ty);
                }
                datagrid_sqyh.ItemsSource = data_sqsyyh;
                // Department entries are sorted with FirstTwoChars as the sort key before binding.
                string[] bmsz = changetype.sqyhm.Split('|').Where(TextLacksMarker).
                OrderBy(FirstTwoChars).ToArray();//申请用户对应的部门
                foreach (string item in bmsz)
                {
                    ApplicantDepartment ty = new ApplicantDepartment() { bm = item};
                    this.data_sqsybm.Add(ty);
                }
                datagrid_sqyh_Copy.ItemsSource = data_sqsybm;
                // A null sfsh counts as not reviewed.
                bool fs = changetype.sfsh == true;
                string shy = changetype.shyhm;
                try
                {
                    // The status reads 已审核 only when shyhm holds non-blank text and sfsh is true;
                    // sfsh true with shyhm "  " still reads 未审核.
                    if (shy != null && shy.Trim() != string.Empty)
                    {
                        if (fs == true)
                        {
                            ApprovalStatusText.Text = "审核状态：已审核";
                        }
                        else
                        {
                            ApprovalStatusText.Text = "审核状态：未审核";
                        }
                    }
                    else
                    {
                        ApprovalStatusText.Text = "审核状态：未审核";
                    }
                }
                catch
                {
                    ApprovalStatusText.Text = "审核状态：未审核";
                }
                try
                {
                    // shyhm is "username name department" separated by spaces; with fewer than
                    // three parts the catch clears the text. reviewerUserName takes the
                    // reviewer's username.
                    if (shy != null && shy != string.Empty)
                    {
                        ApproverText.Text = "审核人：" + (shy.Split(' '))[0] + "-" + (shy.Split(' '))[1] + "-" + (shy.Split(' '))[2];
                        reviewerUserName = (shy.Split(' '))[0];
                    }
                    else
                    {
                        ApproverText.Text = "";
                    }
                }
                catch { ApproverText.Text = ""; }
               
                try
                {
                    // The two fields are paired by index: each fileurl part becomes the item's Tag
                    // and the matching yswjm part its Text. For example, "a.doc|b.pdf" with
                    // "11|12" gives two entries. If yswjm has fewer parts, or either field is
                    // null, the catch empties the list, so no partial list is left.
                    string[] dysj = changetype.yswjm.Split('|');//原始文件名
                    string[] dxj = changetype.fileurl.Split('|');//ID
                    listbox_gywjlb1.Items.Clear();
                   for(int i = 0; i < dxj.Length; i++)
                   {
                        TextBlock gs = new TextBlock();
                        gs.FontSize = 12;
                        gs.Tag = dxj[i];
                        gs.Text = dysj[i];
                        listbox_gywjlb1.Items.Add(gs);
                    }
                   
                }
                catch
                {
                    listbox_gywjlb1.Items.Clear();
                }

                string fbyh = changetype.fbyh;
                try
                {
                    // fbyh needs four '|' parts: "u1|Name|Dept|mail" shows "资源发布者：u1-Name-Dept"
                    // and sets dfyhm "u1", dfzsxm "Name". With only three parts, the text is set
                    // and then index 3 throws; the catch clears the text, and GlobalState keeps
                    // the previous row's values.
                    if (fbyh != null && fbyh != string.Empty)
                    {
                        PublisherText.Text = "资源发布者：" + (fbyh.Split('|'))[0] + "-" + (fbyh.Split('|'))[1] + "-" + (fbyh.Split('|'))[2];
                        GlobalState.dfyhemail = (fbyh.Split('|'))[3];//得到当前选中行的资源发布者email
                        GlobalState.dfyhm = (fbyh.Split('|'))[0];//得到当前选中行的资源发布者用户名
                        GlobalState.dfzsxm = (fbyh.Split('|'))[1];//得到当前选中行的资源发布者账户姓名
                    }
                    else
                    {
                        PublisherText.Text = "";
                    }
                }
                catch { PublisherText.Text = ""; }
            }
            catch
            {

            }
        }

       /// <summary>
       /// The three filter buttons share this reset: highlight the active button, clear the lists
       /// and detail panels, then reload the filtered matchingItems with visibleLevelCount levels.
       /// </summary>
       private void btn_tgshyh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_tgshyh.Foreground = new SolidColorBrush(Colors.Blue);
                MyApprovedButton.Foreground = new SolidColorBrush(Colors.Black);
                btn_myjxshyh_Copy.Foreground = new SolidColorBrush(Colors.Black);
                datagrid_xszy.ItemsSource = null;
                data_zysh.Clear();
                data_bt.Clear();
                datagrid_sqyh.ItemsSource = null;
                ApprovalStatusText.Text = "";
                ApproverText.Text = "";
                listbox_gywjlb1.Items.Clear();
                ApplicantInfoText.Text = "";
                PublisherText.Text = "";
                if (matchingItems.Count() > 0)
                {
                    // mm is a deferred query, so Count() runs IsAuditPassed over matchingItems and
                    // any enumeration inside LoadRecords runs it again.
                    IEnumerable<ResourceFile> mm = null;
                    mm = matchingItems.Where(IsAuditPassed);
                    if (mm.Count() > 0)
                    {
                        // Only a non-empty result is loaded here; an empty one leaves the grid
                        // unbound.
                        LoadRecords(visibleLevelCount, mm, filterKey);
                    }
                    else
                    {
                        datagrid_xszy.ItemsSource = null;
                    }
                }
                else
                {
                    datagrid_xszy.ItemsSource = null;
                }
            }
            catch
            {
                 
            }
        }

        /// <summary>
        /// Same reset as the other two filters, but highlights btn_myjxshyh_Copy and keeps the
        /// items that IsRejectedWithoutNote accepts.
        /// </summary>
        private void btn_myjxshyh_Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_tgshyh.Foreground = new SolidColorBrush(Colors.Black);
                MyApprovedButton.Foreground = new SolidColorBrush(Colors.Black);
                btn_myjxshyh_Copy.Foreground = new SolidColorBrush(Colors.Blue);
                datagrid_xszy.ItemsSource = null;
                data_zysh.Clear();
                data_bt.Clear();
                datagrid_sqyh.ItemsSource = null;
                ApprovalStatusText.Text = "";
                ApproverText.Text = "";
                listbox_gywjlb1.Items.Clear();
                ApplicantInfoText.Text = "";
                PublisherText.Text = "";
                if (matchingItems.Count() > 0)
                {
                    IEnumerable<ResourceFile> mm = null;
                    mm = matchingItems.Where(IsRejectedWithoutNote);
                    // An empty filtered result still goes to LoadRecords here, unlike the
                    // IsAuditPassed filter, which skips the call.
                    LoadRecords(visibleLevelCount, mm, filterKey);
                }
                else
                {
                    datagrid_xszy.ItemsSource = null;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same reset, highlighting MyApprovedButton and keeping the items that IsRejectedWithNote
        /// accepts.
        /// </summary>
        private void btn_mytgshyh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btn_tgshyh.Foreground = new SolidColorBrush(Colors.Black);
                MyApprovedButton.Foreground = new SolidColorBrush(Colors.Blue);
                btn_myjxshyh_Copy.Foreground = new SolidColorBrush(Colors.Black);
                datagrid_xszy.ItemsSource = null;
                data_zysh.Clear();
                data_bt.Clear();
                datagrid_sqyh.ItemsSource = null;
                ApprovalStatusText.Text = "";
                ApproverText.Text = "";
                listbox_gywjlb1.Items.Clear();
                ApplicantInfoText.Text = "";
                PublisherText.Text = "";
                if (matchingItems.Count() > 0)
                {
                    IEnumerable<ResourceFile> mm = null;
                    mm = matchingItems.Where(IsRejectedWithNote);
                    LoadRecords(visibleLevelCount, mm, filterKey);
                }
                else
                {
                    datagrid_xszy.ItemsSource = null;
                }
            }
            catch
            {

            }
        }
        private void btn_dffbyh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each click builds a new dialog that is handed this page; publishDialog refers to
                // the latest one.
                publishDialog = new ChildWindow_dfzyfb(this);
                publishDialog.Show();
            }
            catch
            { }
        }

        /// <summary>
        /// Delete handler: checks rights and uploaded files, then loads the record by ID and leaves
        /// the deletion to the completion callback.
        /// </summary>
        private void btn_scwj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (selectedResource == null)
                {
                    MessageBox.Show("请先选中要修改的资源文件信息！", "提示", MessageBoxButton.OK);return;
                }
                // Part 2 of fbyh is compared with the user's ssbm; an fbyh with fewer than three
                // parts throws, and the catch shows the message.
                string hs = selectedResource.fbyh.Trim();
                string dfzsxm = hs.Split('|')[2];
                // A non-admin is refused when the record is reviewed, ssbm equals fbyh part 2 and
                // shyhm equals fbyh part 0. For example, fbyh "u1|Name|Dept|mail" with ssbm "Dept"
                // and shyhm "u1". A null sfsh makes .Value throw, which ends in the message box.
                if (GlobalState.yhm != "admin")
                {
                    if (selectedResource.sfsh.Value && GlobalState.ssbm == dfzsxm)
                    {
                        if (selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                        {
                            MessageBox.Show("您没有权限删除此资源文件信息！", "提示", MessageBoxButton.OK); return;
                        }
                    }
                }
                if (GlobalState.yhm != "admin")
                {
                    // This second rule uses substring tests: ssbm "电工X" with fbyh part 2 "X"
                    // matches it even though the two are not equal.
                    if (selectedResource.sfsh.Value && GlobalState.ssbm.Contains("电工") && GlobalState.ssbm.Contains(dfzsxm))
                    {
                        if (selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                        {
                            MessageBox.Show("您没有权限删除此资源文件信息！", "提示", MessageBoxButton.OK); return;
                        }
                    }
                }
                // The list still holds the files that the selection handler showed, so any listed
                // file blocks the delete.
                if (listbox_gywjlb1.Items.Count() > 0)
                {
                    MessageBox.Show("该资源已上传文件，不能删除，请先调整资源文件！", "察看",MessageBoxButton.OK); return;
                }
               
                // The delete itself happens in OnDeleteRecordLoaded, after the single record with
                // this ID has been loaded.
                DeleteStatusText.Text = "删除中";
                datagrid_sqyh.ItemsSource = null;
                ApprovalStatusText.Text = "";
                ApproverText.Text = "";
                listbox_gywjlb1.Items.Clear();
                ApplicantInfoText.Text = "";
                PublisherText.Text = "";
                // The ID is copied to a local so the query expression captures a fixed value
                // rather than reading selectedResource later.
                long dzid = selectedResource.ID;
                detailQuery = domainService.GetWn_gyzyfbQuery().Where(c => c.ID == dzid);
                loadOperation = domainService.Load(detailQuery);
                // detailQuery and loadOperation are shared with the modify handler, and each
                // request overwrites them with the newest one.
                loadOperation.Completed += new EventHandler(OnDeleteRecordLoaded);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Modify handler: the same rights checks as delete, plus a confirmation for records
        /// already under review, then a load by ID.
        /// </summary>
        private void btn_fbgyzy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (datagrid_xszy.SelectedIndex < 0)
                {
                    MessageBox.Show("请先选中要修改的资源文件信息！", "察看", MessageBoxButton.OK); return;
                }
                // selectedResource is re-read from the grid here, whereas delete relies on the
                // value the selection handler stored.
                selectedResource = (ResourceItem)datagrid_xszy.SelectedItem;
                string hs = selectedResource.fbyh.Trim();
                string dfzsxm = hs.Split('|')[2];
                if (GlobalState.yhm != "admin")
                {
                    if (selectedResource.sfsh.Value && GlobalState.ssbm == dfzsxm)
                    {
                        if (selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                        {
                            MessageBox.Show("您没有权限修改此资源文件信息！", "提示", MessageBoxButton.OK); return;
                        }
                    }
                }
                if (GlobalState.yhm != "admin")
                {
                    if (selectedResource.sfsh.Value && GlobalState.ssbm.Contains("电工") && GlobalState.ssbm.Contains(dfzsxm))
                    {
                        if (selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                        {
                            MessageBox.Show("您没有权限修改此资源文件信息！", "提示", MessageBoxButton.OK); return;
                        }
                    }
                }
                ResourceItem zyxx = (ResourceItem)datagrid_xszy.SelectedItem;
                // Any non-null shyhm, even an empty string, triggers the prompt; only OK lets the
                // edit continue.
                if (zyxx.shyhm != null)
                {
                    MessageBoxResult Mr = MessageBox.Show("正在审核的资源信息，请点击确定按钮修改，点击取消按钮，请先选择未审核的资源文件", "察看", MessageBoxButton.OKCancel);
                    if (Mr != MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                DeleteStatusText.Text = "修改中";
                long dzid = zyxx.ID;
                detailQuery = domainService.GetWn_gyzyfbQuery().Where(c => c.ID == dzid);
                loadOperation = domainService.Load(detailQuery);
                // The edit continues in OnApproveRecordLoaded once the record is loaded.
                loadOperation.Completed += new EventHandler(new ApproveScope { State = zyxx, RecordId = dzid, Page = this }.OnApproveRecordLoaded);
            }
            catch 
            { }
        }

        /// <summary>
        /// Shows the clicked department; with no selection tg is null, the access throws, and the
        /// catch clears the text.
        /// </summary>
        private void datagrid_sqyh_Copy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ApplicantDepartment tg = (ApplicantDepartment)datagrid_sqyh_Copy.SelectedItem;
                ApplicantInfoText.Text = "申请部门：" + tg.bm;
            }
            catch
            {
                ApplicantInfoText.Text = "";
            }
        }

        private void datagrid_sqyh_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
