/*
 * Counts downloads and ratings on the page's resource and user entities, and opens the chosen
 * resource for download or playback. Clicking a list item adds one to the selected resource's
 * DownloadCount and adds GlobalState.hqxzsf to the matching user's Points. The rating button adds
 * one to a pair of counters, chosen by the checked radio button. Both counter updates are guarded
 * by integer flags on the page, so while a flag stays at 1, further clicks change nothing. The
 * download button asks a WCF service whether the file exists, then opens a video or HTML child
 * window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using Jalrafen;
using Silverlight.Web;
using Jalrafen.ServiceReference_wcfhs;
using System.Windows.Browser;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using System.ComponentModel;


namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        /// <summary>
        /// 下载页面--资源列表单击
        /// </summary>
        private void listbox_gywjlb1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The flag is set before any change, so a second click does nothing until
                // something resets downloadsCounted to 0.
                if (downloadsCounted < 1)
                {
                    downloadsCounted = 1;
                    // Where over the loaded entity set is evaluated lazily, so each First() below
                    // runs the filter again and returns the same loaded entity.
                    var myLinqQuery1 = domainService.wn_gyzyfbs.Where(IsSelectedRecord);
                    if (myLinqQuery1.Count() > 0)
                    {
                        // A null count counts as zero: null becomes 1, and 5 becomes 6.
                        if (myLinqQuery1.First().DownloadCount == null)
                        {
                            myLinqQuery1.First().DownloadCount = 1;
                        }
                        else
                        {
                            myLinqQuery1.First().DownloadCount = myLinqQuery1.First().DownloadCount + 1;
                        }
                    }

                    var myLinqQuery2 = domainService.wn_yhs.Where(MatchesSelectedKey);
                    if (myLinqQuery2.Count() > 0)
                    {
                        if (myLinqQuery2.First().Points == null)
                        {
                            // GlobalState.hqxzsf is added to the points, with null treated as
                            // zero: Points 10 and hqxzsf 2 give 12.
                            myLinqQuery2.First().Points = GlobalState.hqxzsf;
                        }
                        else
                        {
                            myLinqQuery2.First().Points = myLinqQuery2.First().Points + GlobalState.hqxzsf;
                        }
                    }

                    try
                    {
                        // One submit sends both changed entities together as a single change set.
                        domainService.SubmitChanges();
                        Thread.Sleep(200);
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {
               
            }

        }


        /// <summary>
        /// 提交评价
        /// </summary>
        private void btn_tjpj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ratingsSubmitted < 1)
                {
                    // The flag is set before the submit starts, so clicks made while the submit is
                    // pending reach the "already rated" message.
                    ratingsSubmitted = 1;
                    // The two radio checks are independent. If neither is checked, no counter
                    // changes but the submit still runs.
                    if (directRadio.IsChecked.Value)
                    {
                        var myLinqQuery1 = domainService.wn_gyzyfbs.Where(MatchesSelectedRecordId);
                        // First() throws when no record matches. The outer catch then rolls back
                        // the changes, clears the flag and shows the message.
                        if (myLinqQuery1.First().ReviewStatus == null)
                        {
                            myLinqQuery1.First().ReviewStatus = 1;
                        }
                        else
                        {
                            // A null counter is treated as zero, so null becomes 1 and 3 becomes
                            // 4. The same rule holds for the other three counters below.
                            myLinqQuery1.First().ReviewStatus = myLinqQuery1.First().ReviewStatus + 1;
                        }
                        var myLinqQuery2 = domainService.wn_yhs.Where(HasSelectedKey);
                        if (myLinqQuery2.First().ProvinceCode == null)
                        {
                            myLinqQuery2.First().ProvinceCode = 1;
                        }
                        else
                        {
                            myLinqQuery2.First().ProvinceCode = myLinqQuery2.First().ProvinceCode + 1;
                        }
                    }
                    if (externalRadio.IsChecked.Value)
                    {
                        var myLinqQuery1 = domainService.wn_gyzyfbs.Where(HasSelectedRecordId);
                        if (myLinqQuery1.First().ReviewLevel == null)
                        {
                            myLinqQuery1.First().ReviewLevel = 1;
                        }
                        else
                        {
                            myLinqQuery1.First().ReviewLevel = myLinqQuery1.First().ReviewLevel + 1;
                        }
                        var myLinqQuery2 = domainService.wn_yhs.Where(IsSelectedKey);
                        if (myLinqQuery2.First().StatusCode == null)
                        {
                            myLinqQuery2.First().StatusCode = 1;
                        }
                        else
                        {
                            myLinqQuery2.First().StatusCode = myLinqQuery2.First().StatusCode + 1;
                        }
                    }
                    // The callback runs when the asynchronous submit finishes. Only then is
                    // success or failure known.
                    domainService.SubmitChanges(so =>
                    {
                        if (so.HasError)
                        {
                            // Marking the error as handled keeps the failed submit from being
                            // thrown as an exception.
                            so.MarkErrorAsHandled();
                            // Rolling back the local increments and clearing the flag lets a retry
                            // start again from the entities' original values.
                            domainService.RejectChanges();
                            ratingsSubmitted = 0;
                            MessageBox.Show("评价失败：" + so.Error.Message, "结果框", MessageBoxButton.OK);
                            return;
                        }
                        MessageBox.Show("评价成功！", "结果框", MessageBoxButton.OK);
                    }, null);
                }
                else
                {
                    MessageBox.Show("您已评价，请不要重复操作！", "结果框", MessageBoxButton.OK);
                    return;
                }

            }
            catch (Exception ex)
            {
                // This catch handles failures raised before the submit starts, for example First()
                // on an empty match or a radio whose IsChecked is null.
                domainService.RejectChanges();
                ratingsSubmitted = 0;
                MessageBox.Show("评价失败：" + ex.Message, "结果框", MessageBoxButton.OK);
            }

        }


        private void btn_tjpj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }


        /// <summary>
        /// 下载选择的文件 转发到自建服务
        /// </summary>
        private void btn_xzwj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (listbox_gywjlb1.SelectedIndex >= 0)
                {
                    if (listbox_gywjlb1.SelectedIndex < 0)
                    {
                        MessageBox.Show("请选择资源！", "温馨提示", MessageBoxButton.OK);
                        return;
                    }
                    // Each list item is expected to be a TextBlock whose Tag holds the file's path
                    // relative to the upload folder.
                    TextBlock mytext1 = (TextBlock)listbox_gywjlb1.SelectedItem;
                    string strgylj = (string)mytext1.Tag;
                    string strgyfwdz = "Service1.svc";//服务地址
                    //配置WCF的绑定参数
                    HttpTransportBindingElement httpBindingElement = new HttpTransportBindingElement();
                    // Both size limits are raised to Int32.MaxValue so that large responses stay
                    // within the transport's quota.
                    httpBindingElement.MaxReceivedMessageSize = Int32.MaxValue;
                    httpBindingElement.MaxBufferSize = Int32.MaxValue;
                    BinaryMessageEncodingBindingElement binary = new BinaryMessageEncodingBindingElement();
                    CustomBinding myBinding = new CustomBinding(binary, httpBindingElement);
                    myBinding.Name = "UploadImageBinding";
                    // The service address is resolved against the URI the application package was
                    // loaded from. A package under ClientBin therefore reaches
                    // ClientBin/Service1.svc.
                    Service1Client myService1Client = new Service1Client(myBinding,new EndpointAddress(new Uri(Application.Current.Host.Source, strgyfwdz)));
                    // The existence check is asynchronous, and OnFileExistsChecked receives its
                    // result. The code below opens a window without waiting for that result.
                    myService1Client.IsFileexcistCompleted+=new EventHandler<IsFileexcistCompletedEventArgs>(OnFileExistsChecked);
                    myService1Client.IsFileexcistAsync(strgylj);

                    //自建服务---------------------------------------------------------------------
                    strgylj = string.Format(GlobalState.WCFfwdz + "Uploads/" + strgylj);
                    downloadUrl = strgylj;
                    try
                    {
                        // BasePath keeps the raw relative path. The extension test is a
                        // case-sensitive substring match, so "x.mp4.txt" opens the video window
                        // and "X.MP4" opens the HTML window.
                        GlobalState.BasePath = (string)mytext1.Tag;
                        if (GlobalState.BasePath.Contains(".mp4") || GlobalState.BasePath.Contains(".flv") || GlobalState.BasePath.Contains(".f4v"))
                        {
                            // The page passes itself to the child window.
                            videoDialog = new ChildWindow_jyzy_spbf(this);
                            videoDialog.Show();
                        }
                        else
                        {
                            htmlHostDialog = new ChildWindow_htmlhost_jyzy(this);
                            htmlHostDialog.Show();
                        }

                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                    //--------------------------------------------------------------------------
                }
                else
                {
                    MessageBox.Show("请先选择资源！", "温馨提示", MessageBoxButton.OK);
                    return;
                }
            }
            catch
            {

            }
        }


        private void IgnoreRoutedEvent(object sender, RoutedEventArgs e)
        {
        }



        #region
        /// <summary>
        /// All three ranking buttons load the same full resource query. Only the completion handler
        /// differs.
        /// </summary>
        private void btn_xzlph_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QueryStatusText.Text = "正在下载资源......";
                // The status text is set first so that it shows while the load is pending.
                LoadOperation<ResourceFile> loadOp1 = domainService.Load(domainService.GetWn_gyzyfbQuery());
                loadOp1.Completed += new EventHandler(OnMostDownloadedLoaded);
            }
            catch
            {

            }
        }


        private void btn_hplzy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QueryStatusText.Text = "正在下载资源......";
                LoadOperation<ResourceFile> loadOp1 = domainService.Load(domainService.GetWn_gyzyfbQuery());
                loadOp1.Completed += new EventHandler(OnBestRatedLoaded);
            }
            catch
            {

            }
        }


        private void btn_zxzy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QueryStatusText.Text = "正在下载资源......";
                LoadOperation<ResourceFile> loadOp1 = domainService.Load(domainService.GetWn_gyzyfbQuery());
                loadOp1.Completed += new EventHandler(OnNewestLoaded);
            }
            catch
            {

            }
        }


        #endregion


        /// <summary>
        /// LoadCategoryFilters runs when a load operation wired to this handler completes.
        /// </summary>
        private void HandleDataLoaded(object sender, EventArgs e)
        {
            LoadCategoryFilters();
        }

        /// <summary>
        /// Only an exact empty string matches, so a null Description returns false.
        /// </summary>
        private static bool HasEmptyDescription(ResourceCategory e)
        {
            return e.Description == "";
        }

        /// <summary>
        /// The status text is cleared before LoadFilteredData runs, after the query has loaded.
        /// </summary>
        private void OnQueryLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = "";
            LoadFilteredData();
        }

        /// <summary>
        /// The eight selectors below form four identical pairs. One of each pair returns
        /// DownloadCount and the other returns UploadTime, both as raw nullable values.
        /// </summary>
        private static int? GetDownloadPoints(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTime(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? ReadDownloadPoints(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? ReadSubmitTime(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? SelectDownloadPoints(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? FetchSubmitTime(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? LookupDownloadPoints(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? SelectSubmitTime(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? PickDownloadPoints(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? PickSubmitTime(ResourceFile e)
        {
            return e.UploadTime;
        }

    }
}
