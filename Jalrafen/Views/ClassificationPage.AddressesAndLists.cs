/*
 * Builds the site root and the upload service URL from the .xap and page addresses, stops
 * mouse-wheel scrolling on a dropdown, and fills a dropdown with reviewed records of one category
 * that belong to the current user. On failure it hides both progress indicators, discards pending
 * domain service changes and shows the error.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Jalrafen;
using Silverlight.Web;

namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        #region 处理下拉列表滚轮事件
        void SelectedItemStyle_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the wheel event handled keeps it from reaching parent handlers.
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// The site root: the folder above ClientBin, from which the .xap is served.
        /// </summary>
        private string GetHostRoot()
        {
            string xap = Application.Current.Host.Source.AbsoluteUri;
            string clientBin = xap.Substring(0, xap.LastIndexOf('/'));
            return clientBin.Substring(0, clientBin.LastIndexOf('/'));
        }

        /// <summary>
        /// The file service page and the server folder GetOperatePath passes to it; nothing in the
        /// client sets them yet.
        /// </summary>
        private static class ApplicationStrings
        {
            public static string FileServices = "";
            public static string srcdzydz = "";
        }


        #region 设置上传地址
        /// <summary>
        /// 获取保存文件路径
        /// </summary>
        /// <returns>文件url</returns>
        private string GetOperatePath()
        {
            // Cuts the page URI just before the slash preceding "Client"; a URI without "Client"
            // makes IndexOf return -1 and Substring throw. Backslashes in the folder are doubled.
            string htmlPath = HtmlPage.Document.DocumentUri.ToString().Substring(0, HtmlPage.Document.DocumentUri.ToString().IndexOf("Client") - 1) + ApplicationStrings.FileServices + "?path=" + ApplicationStrings.srcdzydz.Replace("\\", "\\\\");
            return htmlPath;
        }
        #endregion

        #region 处理所有下拉列表
        /// <summary>
        /// 处理所有下拉列表
        /// </summary>
        /// <param name="flid">类型id</param>
        private void All_List(int flid)
        {
            try
            {
                // A record matches if any '|'-separated ApplicantName entry is a prefix of ssbm or
                // starts with ssbm, or the whole field contains yhm. For example, "01|0203"
                // matches ssbm "0203". The query is deferred and runs when the list enumerates it.
                AddXzjylb.ItemsSource = from a in domainService.wn_gyzyfbs
                                        where ((a.CategoryId == flid) && a.IsReviewed.Value && ((from d in a.ApplicantName.Split('|')
                                                                                         where GlobalState.ssbm.StartsWith(d)
                                                                                         select d).Count() > 0 || (from d in a.ApplicantName.Split('|')
                                                                                                                   where d.StartsWith(GlobalState.ssbm)
                                                                                                                   select d).Count() > 0 || a.ApplicantName.Contains(GlobalState.yhm)))
                                        select a;
                AddXzjylb.SelectedIndex = 0;

                AddXzjylb.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // The error path hides both progress indicators and drops pending changes so the
                // domain service is left without edits.
                Smallpro.Visibility = Visibility.Collapsed;
                Bigpro.Visibility = Visibility.Collapsed;
                domainService.RejectChanges();
                MessageBox.Show("数据获取失败，请刷新后再试。" + ex.Message);
            }
        }
        #endregion

    }
}
