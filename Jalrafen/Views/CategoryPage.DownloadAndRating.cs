/*
 * Backs a resource category page: it fills the category combo box, credits a download to a
 * resource and its user, records one rating per page and opens a selected file. Every data change
 * goes through entities already held in domainContext, which are edited in place and saved with
 * SubmitChanges. The downloadsCounted and ratingsSubmitted fields act as one-shot flags, so each
 * of those actions runs at most once per page instance. Opening a file starts an asynchronous
 * existence check and, without waiting for it, stores downloadUrl and GlobalState.BasePath for the
 * child window it shows. The key selectors at the end return DownloadCount or UploadTime for
 * sorting.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using Silverlight.Web;
using Jalrafen;
using System.Windows.Controls.Navigation;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        /// <summary>
        /// Builds the combo box from entities already loaded into wn_gyfls and skips any whose
        /// Description is null. Each item is a 12pt TextBlock that carries the ID in Tag and the
        /// Description in Text, which MatchesSelectedCategory compares later. Clearing first keeps
        /// repeated loads from duplicating entries. Any exception is swallowed, so the box keeps
        /// whatever items were added before it.
        /// </summary>
        private void LoadCategories(object sender, System.EventArgs e)
        {
            try
            {
                var s = domainContext.wn_gyfls.Where(t => t.Description != null);
                CategoryComboBox.Items.Clear();
                foreach (var a in s)
                {
                    TextBlock tb = new TextBlock();
                    tb.FontSize = 12;
                    tb.Text = a.Description;
                    tb.Tag = a.ID;
                    CategoryComboBox.Items.Add(tb);
                }
            }
            catch { }
        }
        /// <summary>
        /// Sets the status text and then calls RunSearch, so the search starts only once the query
        /// has finished loading.
        /// </summary>
        private void OnQueryLoaded(object sender, System.EventArgs e)
        {
            QueryProgressBlock.Text = "已查询所有匹配的资源";
            RunSearch();
        }
        private void listbox_gywjlb1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The flag is set before any work. A later click therefore does nothing, even if
                // this submit failed.
                if (downloadsCounted < 1)
                {
                    downloadsCounted = 1;
                    var t = domainContext.wn_gyzyfbs.Where(IsSelectedRecord);
                    // Count() > 0 guards First(), so when nothing matches the counter is simply
                    // skipped.
                    if (t.Count() > 0)
                    {
                        // A null counter is treated as zero. For example, null becomes 1 and 4
                        // becomes 5.
                        if (t.First().DownloadCount == null)
                            t.First().DownloadCount = 1;
                        else t.First().DownloadCount = t.First().DownloadCount + 1;
                    }
                    var p = domainContext.wn_yhs.Where(IsSelectedOwner);
                    if (p.Count() > 0)
                    {
                        // A null Points value is replaced by GlobalState.hqxzsf, which gives the
                        // same result as adding it to zero.
                        if (p.First().Points == null)
                            p.First().Points = GlobalState.hqxzsf;
                        else p.First().Points = p.First().Points + GlobalState.hqxzsf;
                    }
                    try
                    {
                        // A single SubmitChanges sends both edits. Errors are swallowed without
                        // any message.
                        domainContext.SubmitChanges();
                        System.Threading.Thread.Sleep(200);
                    }
                    catch { }
                }
            }
            catch { }
        }
        private void btn_tjpj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Allows one rating per page instance. A second click only shows the message in
                // the else branch.
                if (ratingsSubmitted < 1)
                {
                    ratingsSubmitted = 1;
                    // The two radio checks are independent, and each one increments one field on
                    // the resource and one on the user. First() is unguarded here, so an empty
                    // result throws to the outer catch and shows no message, while
                    // ratingsSubmitted stays at 1.
                    if ((bool)(FirstOptionRadio.IsChecked) == true)
                    {
                        var w = domainContext.wn_gyzyfbs.Where(IsSelectedEntry);
                        if (w.First().ReviewStatus == null)
                            w.First().ReviewStatus = 1;
                        else w.First().ReviewStatus = w.First().ReviewStatus + 1;

                        var p = domainContext.wn_yhs.Where(IsSelectedAccount);
                        if (p.First().ProvinceCode == null)
                            p.First().ProvinceCode = 1;
                        else p.First().ProvinceCode = p.First().ProvinceCode + 1;
                    }
                    if ((bool)(SecondOptionRadio.IsChecked) == true)
                    {
                        var w = domainContext.wn_gyzyfbs.Where(IsSelectedItem);
                        if (w.First().ReviewLevel == null)
                            w.First().ReviewLevel = 1;
                        else w.First().ReviewLevel = w.First().ReviewLevel + 1;

                        var p = domainContext.wn_yhs.Where(IsSelectedPublisher);
                        if (p.First().StatusCode == null)
                            p.First().StatusCode = 1;
                        else p.First().StatusCode = p.First().StatusCode + 1;
                    }
                    // The success message appears only if SubmitChanges returns without throwing.
                    domainContext.SubmitChanges();
                    MessageBox.Show("评价资源成功", "", MessageBoxButton.OK);
                }
                else
                {
                    MessageBox.Show("您已进行过评价", "", MessageBoxButton.OK);
                    return;
                }
            }
            catch { }
        }

        private void btn_tjpj_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void btn_xzwj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selected item's Tag must hold the file path as a string, because the cast to
                // String would fail on any other type.
                if (listbox_gywjlb1.SelectedIndex >= 0)
                {
                    TextBlock nodename = (TextBlock)listbox_gywjlb1.SelectedItem;
                    String flurl = (String)nodename.Tag;
                
                    // Uses binary message encoding over HTTP, with both size limits raised to
                    // int.MaxValue so that large replies are accepted. The endpoint is resolved
                    // relative to the application's Source URI.
                    var binding = new System.ServiceModel.Channels.CustomBinding(new BindingElement[]{
new BinaryMessageEncodingBindingElement()
,
new HttpTransportBindingElement()
{ MaxReceivedMessageSize  = int.MaxValue,
MaxBufferSize =int.MaxValue
}
});
                    binding.Name = "CustomBinding_Service";
                    var endpoint = new System.ServiceModel.EndpointAddress(new Uri(Application.Current.Host.Source, "../wcfhs/Service1.svc"));
                    Jalrafen.ServiceReference_wcfhs.Service1Client s = new Jalrafen.ServiceReference_wcfhs.Service1Client(binding, endpoint);
                    s.IsFileexcistCompleted += OnFileCheckCompleted;
                    // The check is asynchronous. OnFileCheckCompleted runs later, while this
                    // method continues at once to open a window without the result.
                    s.IsFileexcistAsync(flurl);
                    // The path is URL-encoded into the reader handler's query string, and the
                    // result is kept in downloadUrl for later use.
                    flurl = string.Format("{0}", string.Concat("http://127.0.0.1/~~/ashx/clientbin/filereader.ashx?filepath=", System.Windows.Browser.HttpUtility.UrlEncode(flurl)));
                    downloadUrl = flurl;
                    try
                    {
                        GlobalState.BasePath=(String)nodename.Tag;
                        // The match is a case-sensitive substring test anywhere in the path. For
                        // example, "a/clip.mp4" and "a/mp4notes.doc" both open the video window,
                        // while "a/CLIP.MP4" opens the HTML host.
                        if(GlobalState.BasePath.Contains("mp4")||GlobalState.BasePath.Contains("wmv")||GlobalState.BasePath.Contains("flv"))
                        {
                            videoDialog = new ChildWindow_tyzx_spbf(this);
                            videoDialog.Show();
                        }
                        else
                        {
                            htmlHostDialog = new ChildWindow_htmlhost_tyzy(this);
                            htmlHostDialog.Show();
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                   
                }
                else
                {
                    MessageBox.Show("请先选择一个资源文件", "提示", MessageBoxButton.OK);
                    return;
                }
            }
            catch { }
        }

        /// <summary>
        /// Matches a category by comparing its Description with the Text of the selected combo
        /// item. A null selection throws a NullReferenceException.
        /// </summary>
        private bool MatchesSelectedCategory(ResourceCategory e)
        {
            return e.Description == ((TextBlock)CategoryComboBox.SelectedItem).Text;
        }

        /// <summary>
        /// The numbered selectors are identical pairs that return the nullable DownloadCount or
        /// UploadTime.
        /// </summary>
        private static int? GetScoreKey1(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey1(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey2(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey2(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey3(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey3(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey4(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey4(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey5(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey5(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey6(ResourceFile e)
        {
            return e.DownloadCount;
        }

        private static DateTime? GetSubmitTimeKey6(ResourceFile e)
        {
            return e.UploadTime;
        }

        private static int? GetScoreKey7(ResourceFile e)
        {
            return e.DownloadCount;
        }
    }
}
