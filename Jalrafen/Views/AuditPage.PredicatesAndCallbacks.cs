/*
 * Holds the audit page's static selectors and predicates over ResourceFile records, along with the
 * handlers that run when asynchronous delete, file-check and refresh calls finish. The delete
 * handlers update the local collection behind the grid and the domain service, then reset the
 * status text and controls. QueryFilter keeps a category id, a pipe-separated keyword string and a
 * year. Its instance methods test a record's category, remark, upload year or applicant name
 * against those fields, so the fields must be set before any of them is used as a predicate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Silverlight.Web;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// Each numbered SelectSubmitDate and SelectAuditFlag method returns UploadTime or
        /// IsReviewed unchanged, and the numbered copies differ only in name; both results are
        /// nullable, so callers must handle null.
        /// </summary>
        private static DateTime? SelectSubmitDate1(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag1(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate2(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag2(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate3(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag3(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate4(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag4(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate5(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag5(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate6(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag6(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate7(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag7(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate8(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag8(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate9(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag9(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate10(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag10(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate11(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag11(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate12(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag12(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate13(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag13(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate14(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag14(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate15(ResourceFile e) => e.UploadTime;
        private static bool? SelectAuditFlag15(ResourceFile e) => e.IsReviewed;
        private static DateTime? SelectSubmitDate16(ResourceFile e) => e.UploadTime;

        /// <summary>
        /// Trims the text and looks for one fixed marker phrase as a plain substring; a null
        /// argument throws before the check.
        /// </summary>
        private static bool TextContainsMarker(string text) => text.Trim().Contains("按照--届指挥部要求，郑州市领导同志在参加有关城市建设与管理的活动时，听取相关事项汇报届指挥部要求，郑州市领导同志在参加有关城市建设与管理的活动时，听取相关");
        /// <summary>
        /// Exact negation of TextContainsMarker, using the same phrase and the same trimming.
        /// </summary>
        private static bool TextLacksMarker(string text) => !text.Trim().Contains("按照--届指挥部要求，郑州市领导同志在参加有关城市建设与管理的活动时，听取相关事项汇报届指挥部要求，郑州市领导同志在参加有关城市建设与管理的活动时，听取相关");
        /// <summary>
        /// Returns the first two characters; text shorter than two characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string FirstTwoChars(string text) => text.Substring(0, 2);

        /// <summary>
        /// These three tests split records by the nullable IsReviewed flag: true passes, and false
        /// is divided by whether ReviewerName is null. A record whose IsReviewed is null matches
        /// none of the three.
        /// </summary>
        private static bool IsAuditPassed(ResourceFile e) => e.IsReviewed == true;
        private static bool IsRejectedWithoutNote(ResourceFile e) => e.IsReviewed == false && e.ReviewerName == null;
        private static bool IsRejectedWithNote(ResourceFile e) => e.IsReviewed == false && e.ReviewerName != null;

        #region 删除操作成功后调用的委托；
        /// <summary>
        /// Runs once the delete load completes. It removes the selected record from data_zysh and
        /// clears the selection. It sets ItemsSource to null before assigning the same list again,
        /// which makes the grid rebind and drop the removed row. It then deletes the first loaded
        /// entity through the domain service and submits. First throws if the load returned no
        /// entities.
        /// </summary>
        private void OnDeleteRecordLoaded(object sender, EventArgs e)
        {
            data_zysh.Remove(selectedResource);
            selectedResource = null;
            datagrid_xszy.ItemsSource = null;
            datagrid_xszy.ItemsSource = data_zysh;
            // The entity removed here comes from loadOperation rather than selectedResource, so
            // loadOperation must hold the record loaded for this delete.
            domainService.wn_gyzyfbs.Remove(loadOperation.Entities.First<ResourceFile>());
            domainService.SubmitChanges();
            DeleteStatusText.Text = "";
            MessageBox.Show("资料删除成功！", "提示", MessageBoxButton.OK);
            // Publishing stays disabled because nothing is selected after the delete.
            PublishButton.IsEnabled = false;
        }
        #endregion

        #region 删除文件之后调用
        /// <summary>
        /// Handles the file service's reply to a delete request. Only a reply that equals "file
        /// deleted" after trimming counts as success; any other text shows the failure message. In
        /// both cases the status text is cleared.
        /// </summary>
        private void OnFileDeleteCompleted(object sender, FileDeleteCompletedEventArgs e)
        {
            if (e.Result.Trim() == "file deleted")
            {
                MessageBox.Show("资料删除成功！", "提示", MessageBoxButton.OK);
                TextBlock wj = new TextBlock();
                wj.FontSize = 12;
                wj.Text = deletedFileName;
                wj.Tag = deletedFilePath;
                // Removes the list entry by selectedFileIndex, so that index must still point at
                // the deleted file; an out-of-range index throws.
                listbox_gywjlb1.Items.RemoveAt(selectedFileIndex);
                DeleteStatusText.Text = "";
            }
            else
            {
                MessageBox.Show("文件删除失败！", "提示", MessageBoxButton.OK);
                DeleteStatusText.Text = "";
            }
        }
        #endregion

        #region 文件是否存在回调函数
        /// <summary>
        /// Reacts only when the service reports that the file is missing, by showing a message box;
        /// an existing file needs no action here.
        /// </summary>
        private static void OnFileExistenceChecked(object sender, IsFileexcistCompletedEventArgs e)
        {
            if (e.Result)
            {

            }
            else
            {
                MessageBox.Show("该文件不存在，请联系管理员！", "提示", MessageBoxButton.OK);
            }
        }
        #endregion

        /// <summary>
        /// Runs when a refresh load completes and only updates the query status text.
        /// </summary>
        private void OnRefreshLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = "数据查询完毕！";
        }

        private sealed partial class QueryFilter
        {
            /// <summary>
            /// Any record whose FileName contains this constant is excluded by the two
            /// owner-matching predicates.
            /// </summary>
            private const string ExcludedPublisherMarker = "EXCLUDED_MARKER";

            /// <summary>
            /// Year is parsed with Convert.ToInt32 on every year comparison, so it must hold
            /// digits. KeywordFilter is split on '|', and flid is compared with CategoryId.
            /// </summary>
            public string Year;
            public string KeywordFilter;
            public int flid;

            /// <summary>
            /// Only the remark is lowercased; each keyword part is compared exactly as stored. For
            /// example, with KeywordFilter "road|bridge", only "road" is tested.
            /// </summary>
            public bool MatchesTypeAndFirstKeyword(ResourceFile e)
            {
                return e.CategoryId == flid && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0]);
            }

            /// <summary>
            /// Both parts must appear in the remark, in any order. A KeywordFilter with fewer than
            /// two parts throws IndexOutOfRangeException.
            /// </summary>
            public bool MatchesTypeAndFirstTwoKeywords(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1]);
            }

            /// <summary>
            /// The required number of parts grows by one in each method up to five. For example,
            /// "a|b" passed here throws on index 2, while extra parts beyond the third are ignored.
            /// </summary>
            public bool MatchesTypeAndFirstThreeKeywords(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2]);
            }

            public bool MatchesTypeAndFirstFourKeywords(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[3]);
            }

            public bool MatchesTypeAndFirstFiveKeywords(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[3])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[4]);
            }

            /// <summary>
            /// The year test runs last because &amp;&amp; short-circuits, so a null UploadTime
            /// throws InvalidOperationException only for records that have already passed the
            /// category and keyword checks. For example, Year "2015" keeps only uploads dated in
            /// 2015.
            /// </summary>
            public bool MatchesKeywordAndYear(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.UploadTime.Value.Year == Convert.ToInt32(Year);
            }

            public bool MatchesTwoKeywordsAndYear(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.UploadTime.Value.Year == Convert.ToInt32(Year);
            }

            public bool MatchesThreeKeywordsAndYear(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2])
                    && e.UploadTime.Value.Year == Convert.ToInt32(Year);
            }

            public bool MatchesFourKeywordsAndYear(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[3])
                    && e.UploadTime.Value.Year == Convert.ToInt32(Year);
            }

            /// <summary>
            /// This is the strictest variant, needing five keyword parts and a matching upload
            /// year.
            /// </summary>
            public bool MatchesFiveKeywordsAndYear(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[2])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[3])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[4])
                    && e.UploadTime.Value.Year == Convert.ToInt32(Year);
            }

            /// <summary>
            /// The applicant must start with either GlobalState.ssbm or GlobalState.yhm, and the
            /// file name must not contain the excluded marker. A null ApplicantName or FileName
            /// throws once the earlier checks have passed.
            /// </summary>
            public bool MatchesKeywordAndOwnerExcludingMarker(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && (e.ApplicantName.StartsWith(GlobalState.ssbm) || e.ApplicantName.StartsWith(GlobalState.yhm))
                    && !e.FileName.Contains(ExcludedPublisherMarker);
            }

            /// <summary>
            /// Same as MatchesKeywordAndOwnerExcludingMarker, except that the first two keyword
            /// parts must both appear in the remark.
            /// </summary>
            public bool MatchesTwoKeywordsAndOwnerExcludingMarker(ResourceFile e)
            {
                return e.CategoryId == flid
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[0])
                    && e.Remark.ToLower().Contains(KeywordFilter.Split('|')[1])
                    && (e.ApplicantName.StartsWith(GlobalState.ssbm) || e.ApplicantName.StartsWith(GlobalState.yhm))
                    && !e.FileName.Contains(ExcludedPublisherMarker);
            }
        }
    }
}
