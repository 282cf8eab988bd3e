/*
 * Handles the audit page's file actions for the resource selected in the grid and the file
 * selected in its list. Delete and download first run the same two permission checks, which read
 * fields split out of the resource's fbyh string, then call the WCF service asynchronously through
 * an identical binary-over-HTTP binding. Refresh replaces the shared domainService context with a
 * new one and reloads it. The context's wn_gyfls set fills the type combo box. The small static
 * getters return fields of a ResourceFile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Silverlight.Web;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.DomainServices.Client;
using System.Linq;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        //文件删除

        private void btn_sczy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                selectedResource = (ResourceItem)datagrid_xszy.SelectedItem;
                // fbyh is split on '|', with field 2 taken as the department and field 0 compared
                // with shyhm; for "a|b|c" the department is "c" and the compared name is "a". If
                // the grid has no selection or fbyh has fewer than three fields, this throws, and
                // the empty catch ends the handler without a message.
                string department = selectedResource.fbyh.Trim().Split('|')[2];

                if (listbox_gywjlb1.SelectedIndex < 0)
                {
                    MessageBox.Show("请选择文件！", "提示", MessageBoxButton.OK);
                    return;
                }

                // Deletion is blocked only when every condition holds: the user is not guest, sfsh
                // is true, the user's department equals the resource's department, and shyhm
                // equals fbyh's first field. A null sfsh makes .Value throw, which the outer catch
                // swallows.
                if (GlobalState.yhm != "guest" && selectedResource.sfsh.Value && GlobalState.ssbm == department
                    && selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                {
                    MessageBox.Show("无权删除该资源！", "提示", MessageBoxButton.OK);
                    return;
                }

                // This second rule repeats the first but matches a department name containing "管理"
                // that also contains the resource's department as a substring, rather than an
                // exact match.
                if (GlobalState.yhm != "guest" && selectedResource.sfsh.Value && GlobalState.ssbm.Contains("管理") && GlobalState.ssbm.Contains(department)
                    && selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                {
                    MessageBox.Show("无权删除该资源！", "提示", MessageBoxButton.OK);
                    return;
                }

                TextBlock selItem = (TextBlock)listbox_gywjlb1.SelectedItem;

                MessageBoxResult result = MessageBox.Show("确认要删除?", "操作确认", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    //获取选中的文件
                    DeleteStatusText.Text = "正在删除资源，请等待！";

                    // The Tag holds the server-side path. Path, displayed name and list index go
                    // into page fields before the call starts, because the result only arrives
                    // later through FileDeleteCompleted.
                    string path = (string)selItem.Tag;//获取文件路径
                    deletedFilePath = path;
                    deletedFileName = selItem.Text.Trim(); //获取文件名称
                    selectedFileIndex = listbox_gywjlb1.SelectedIndex;

                    BinaryMessageEncodingBindingElement messageEncodingBindingElement = new BinaryMessageEncodingBindingElement();
                    HttpTransportBindingElement transportBindingElement = new HttpTransportBindingElement();
                    // Both size limits are raised to int.MaxValue so large replies are not
                    // rejected by the default quota.
                    transportBindingElement.MaxReceivedMessageSize = int.MaxValue;
                    transportBindingElement.MaxBufferSize = int.MaxValue;

                    CustomBinding binding = new CustomBinding(messageEncodingBindingElement, transportBindingElement);
                    binding.Name = "BasicHttpBinding_IService1";

                    // The relative URI is resolved against the location of the application
                    // package, so "../" points one folder above it.
                    Service1Client service = new Service1Client(binding, new EndpointAddress(new Uri(Application.Current.Host.Source, "../podeztgl/Service1.svc")));

                    // The handler is attached before the async call begins, so a completion cannot
                    // be missed.
                    service.FileDeleteCompleted += OnFileDeleteCompleted;
                    service.FileDeleteAsync(path);
                }
            }
            catch
            {
            }
        }
        //文件下载
        private void btn_xzzy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike delete, the file-list selection is checked before the grid selection is
                // read.
                if (listbox_gywjlb1.SelectedIndex < 0)
                {

                    MessageBox.Show("请选择文件！", "提示", MessageBoxButton.OK);
                    return;
                }

                selectedResource = (ResourceItem)datagrid_xszy.SelectedItem;
                string department = selectedResource.fbyh.Trim().Split('|')[2];

                // These are the same two permission rules used by delete, applied to downloads.
                if (GlobalState.yhm != "guest" && selectedResource.sfsh.Value && GlobalState.ssbm == department
                    && selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                {
                    MessageBox.Show("无权下载该资源！", "提示", MessageBoxButton.OK);
                    return;
                }

                if (GlobalState.yhm != "guest" && selectedResource.sfsh.Value && GlobalState.ssbm.Contains("管理") && GlobalState.ssbm.Contains(department)
                    && selectedResource.shyhm == selectedResource.fbyh.Trim().Split('|')[0])
                {
                    MessageBox.Show("无权下载该资源！", "提示", MessageBoxButton.OK);
                    return;
                }

                TextBlock selItem = (TextBlock)listbox_gywjlb1.SelectedItem;
                DeleteStatusText.Text = "";
                //获取选中的文件
                string path = (string)selItem.Tag;//获取文件路径

                BinaryMessageEncodingBindingElement messageEncodingBindingElement = new BinaryMessageEncodingBindingElement();
                HttpTransportBindingElement transportBindingElement = new HttpTransportBindingElement();
                transportBindingElement.MaxReceivedMessageSize = int.MaxValue;
                transportBindingElement.MaxBufferSize = int.MaxValue;

                CustomBinding binding = new CustomBinding(messageEncodingBindingElement, transportBindingElement);
                binding.Name = "BasicHttpBinding_IService1";

                Service1Client service = new Service1Client(binding, new EndpointAddress(new Uri(Application.Current.Host.Source, "../podeztgl/Service1.svc")));

                service.IsFileexcistCompleted += OnFileExistenceChecked;

                // The existence check runs asynchronously, and the code below does not wait for
                // it; the dialog opens whether or not the file turns out to exist.
                service.IsFileexcistAsync(path);//验证选中的文件是否存在

                // The format and concat leave the path unchanged.
                downloadPath = string.Format("{0}", string.Concat("", path));
                try
                {
                    // GlobalState.BasePath is set before the dialog is created, because the
                    // dialogs receive only this page.
                    GlobalState.BasePath = (string)selItem.Tag;
                    // The test matches substrings anywhere in the path, not just the extension;
                    // for example "docs/avionics.pdf" contains "avi" and opens the video dialog.
                    if (GlobalState.BasePath.Contains("rmvb") || GlobalState.BasePath.Contains("asf") || GlobalState.BasePath.Contains("avi"))
                    {
                        //打开视频播放框
                        videoDialog = new ChildWindow_spbf(this);
                        videoDialog.Show();
                    }
                    else
                    {
                        resourceHostDialog = new ChildWindow_htmlhost_zysh(this);
                        resourceHostDialog.Show();
                    }
                }
                catch (Exception eee)
                {

                    // Errors from creating or showing a dialog are reported here, while errors
                    // elsewhere in the handler are swallowed by the outer catch.
                    MessageBox.Show(eee.Message);

                }
            }
            catch
            {
            }
        }

        private void btn_tbsx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QueryStatusText.Text = "正在查询数据，请等待！";

                // A fresh context replaces the page's shared domainService, so later reads of its
                // entity sets see only what this load brings in.
                domainService = new DomainService1();

                LoadOperation<ResourceFile> load = domainService.Load(domainService.GetWn_gyzyfbQuery());
                load.Completed += OnRefreshLoaded;
            }
            catch
            {
            }
        }

        private void FillTypeComboBox(object sender, EventArgs e)
        {
            try
            {
                // Categories with a null Description are dropped. Clearing the combo box first
                // keeps repeated calls from adding duplicate entries.
                IEnumerable<ResourceCategory> categories = domainService.wn_gyfls.Where(HasTypeDescription);
                cbx_gywjflsm.Items.Clear();
                foreach (ResourceCategory category in categories)
                {
                    TextBlock item = new TextBlock();
                    item.FontSize = 12;
                    item.Text = category.Description;
                    // The category ID rides in the Tag, while the visible Text is what
                    // MatchesSelectedType compares against.
                    item.Tag = category.ID;
                    cbx_gywjflsm.Items.Add(item);
                }
            }
            catch
            {
            }
        }

        private static bool HasTypeDescription(ResourceCategory category)
        {
            return category.Description != null;
        }

        private bool MatchesSelectedType(ResourceCategory category)
        {
            // Matching is by exact description text of the selected item, and it throws if nothing
            // is selected.
            return category.Description == ((TextBlock)cbx_gywjflsm.SelectedItem).Text;
        }

        private void OnLoadCompleted(object sender, EventArgs e)
        {
            QueryStatusText.Text = "正在筛选数据，请等待！";
            // The status text is updated before SearchRecords runs, so it shows the filtering
            // stage.
            SearchRecords();
        }

        /// <summary>
        /// Every status getter in this group returns IsReviewed and every time getter returns
        /// UploadTime, unchanged; the Pending, Approved, Rejected, Draft and All names make no
        /// difference to the result.
        /// </summary>
        private static bool? GetPendingAuditStatus(ResourceFile file)
        {
            return file.IsReviewed;
        }

        private static DateTime? GetPendingSubmitTime(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static bool? GetApprovedAuditStatus(ResourceFile file)
        {
            return file.IsReviewed;
        }

        private static DateTime? GetApprovedSubmitTime(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static bool? GetRejectedAuditStatus(ResourceFile file)
        {
            return file.IsReviewed;
        }

        private static DateTime? GetRejectedSubmitTime(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static bool? GetDraftAuditStatus(ResourceFile file)
        {
            return file.IsReviewed;
        }

        private static DateTime? GetDraftSubmitTime(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static bool? GetAllAuditStatus(ResourceFile file)
        {
            return file.IsReviewed;
        }
    }
}
