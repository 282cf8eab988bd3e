/*
 * Provides selectors, predicates and event callbacks for CategoryPage, meant for LINQ queries over
 * ResourceFile and UserAccount lists. Whatever their names say, every date selector returns
 * UploadTime and every int selector returns DownloadCount. The instance predicates compare against
 * the page's selectedFile field, so it must be set before they run. FilterCriteria holds a
 * pipe-separated FilterText, a YearText and flid. Its Match methods require the category, the
 * reviewed flag and that the lowercased Remark contains each of the first N terms, some adding an
 * upload-year or applicant condition.
 */
using Jalrafen.ServiceReference_wcfhs;
using Silverlight.Web;
using Jalrafen;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        /// <summary>
        /// Returns UploadTime unchanged, so a null upload time stays null; the other Date selectors
        /// below do exactly the same.
        /// </summary>
        private static DateTime? SelectSentDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        /// <summary>
        /// Returns DownloadCount as-is, null included; every No selector below returns this same
        /// value.
        /// </summary>
        private static int? SelectSequenceNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectCreatedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectBatchNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectUpdatedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectVersionNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectReceivedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectPageNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectApprovedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectRevisionNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectFiledDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectGroupNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectIssuedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectSlotNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectExpiresDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectRankNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectClosedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectCodeNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectOpenedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectLevelNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectReviewedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectIndexNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectPostedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectTierNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectDeliveredDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        private static int? SelectStageNo(ResourceFile e)
        {
            return e.DownloadCount;
        }
        private static DateTime? SelectStartedDate(ResourceFile e)
        {
            return e.UploadTime;
        }
        /// <summary>
        /// Trims only leading and trailing whitespace, then does an ordinal, case-sensitive
        /// substring test against string-table entry 4056; a null argument throws on Trim.
        /// </summary>
        private static bool IsKeywordPresent(string e)
        {
            return e.Trim().Contains(StringTable.StringTable.GetString(4056));
        }
        /// <summary>
        /// Exact negation of IsKeywordPresent, so for any non-null string exactly one of the two
        /// returns true.
        /// </summary>
        private static bool IsKeywordAbsent(string e)
        {
            return !e.Trim().Contains(StringTable.StringTable.GetString(4056));
        }
        /// <summary>
        /// Takes the first two characters, e.g. "ab123" gives "ab"; a string shorter than two
        /// characters throws ArgumentOutOfRangeException.
        /// </summary>
        private static string TakePrefix(string e)
        {
            return e.Substring(0, 2);
        }
        /// <summary>
        /// Clears the status text on every event it is wired to.
        /// </summary>
        private void ClearQueryStatus(object sender, EventArgs e)
        {   
            // Sets an empty string rather than null; the (object, EventArgs) signature lets it be
            // attached to any EventHandler-style event.
            this.QueryProgressBlock.Text = "";
        }
        /// <summary>
        /// Matches on ID equality with selectedFile, which must be non-null; IsSelectedEntry and
        /// IsSelectedItem use the same test.
        /// </summary>
        private bool IsSelectedRecord(ResourceFile e)
        {
            return e.ID == selectedFile.ID;
        }
        /// <summary>
        /// Compares only the text before the first '|' in selectedFile.fbyh, e.g. "alice|x" matches
        /// UserName "alice"; with no '|' the whole string is compared. IsSelectedAccount and
        /// IsSelectedPublisher are identical.
        /// </summary>
        private bool IsSelectedOwner(UserAccount e)
        {
            return selectedFile.fbyh.Split('|')[0] == e.UserName;
        }
        private bool IsSelectedEntry(ResourceFile e)
        {
            return e.ID == selectedFile.ID;
        }
        private bool IsSelectedAccount(UserAccount e)
        {
            return selectedFile.fbyh.Split('|')[0] == e.UserName;
        }
        private bool IsSelectedItem(ResourceFile e)
        {
            return e.ID == selectedFile.ID;
        }
        private bool IsSelectedPublisher(UserAccount e)
        {
            return selectedFile.fbyh.Split('|')[0] == e.UserName;
        }
        /// <summary>
        /// Completion handler for the file-existence service call; reading e.Result rethrows if the
        /// asynchronous call failed, and a false result shows an OK-only message box.
        /// </summary>
        private static void OnFileCheckCompleted(object sender, IsFileexcistCompletedEventArgs e)
        {
            if (!e.Result)
            {
                MessageBox.Show("初期单位尚未下载模板文件!", "提示", MessageBoxButton.OK);
            }
        }

        private sealed partial class FilterCriteria
        {
            /// <summary>
            /// Parsed with Convert.ToInt32 on every year comparison: null gives 0, and non-numeric
            /// text throws FormatException.
            /// </summary>
            public string YearText;
            /// <summary>
            /// Split on '|' again in every clause. Remark is lowercased before matching, so a term
            /// containing uppercase letters never matches.
            /// </summary>
            public string FilterText;
            /// <summary>
            /// Compared with ResourceFile.CategoryId first in every Match method.
            /// </summary>
            public int flid;

            /// <summary>
            /// The &amp;&amp; chain short-circuits, so IsReviewed.Value (which throws if null) is
            /// read only for files in category flid. With FilterText "report|2020", only "report"
            /// is required here.
            /// </summary>
            public bool MatchFirstTerm(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0]);
            }
            /// <summary>
            /// FilterText must have at least two segments; with only one, index [1] throws
            /// IndexOutOfRangeException once the earlier clauses pass.
            /// </summary>
            public bool MatchFirstTwoTerms(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1]);
            }
            /// <summary>
            /// Needs three segments; "a|b|c" requires Remark to contain "a", "b" and "c" in any
            /// order and position.
            /// </summary>
            public bool MatchFirstThreeTerms(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2]);
            }
            /// <summary>
            /// Needs four segments; extra segments beyond the fourth are ignored.
            /// </summary>
            public bool MatchFirstFourTerms(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[3]);
            }
            /// <summary>
            /// Needs five segments, each of which must appear in the lowercased Remark.
            /// </summary>
            public bool MatchFirstFiveTerms(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[3])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[4]);
            }
            /// <summary>
            /// Adds a year check after the term test: UploadTime 2021-03-05 with YearText "2021"
            /// passes, and a null UploadTime throws when it is reached.
            /// </summary>
            public bool MatchFirstTermAndYear(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
            /// <summary>
            /// The year check runs last, so YearText is parsed only for files that already passed
            /// the category, review and term checks.
            /// </summary>
            public bool MatchFirstTwoTermsAndYear(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
            /// <summary>
            /// Three-term variant of the year filter; FilterText must have at least three segments.
            /// </summary>
            public bool MatchFirstThreeTermsAndYear(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2])
                    && file.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
            /// <summary>
            /// Four-term variant of the year filter; FilterText must have at least four segments.
            /// </summary>
            public bool MatchFirstFourTermsAndYear(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[3])
                    && file.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
            /// <summary>
            /// Five-term variant of the year filter; FilterText must have at least five segments.
            /// </summary>
            public bool MatchFirstFiveTermsAndYear(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[2])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[3])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[4])
                    && file.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
            /// <summary>
            /// Adds an applicant condition: some '|' segment of ApplicantName satisfies
            /// SubjectPrefixMatchOne, or some segment satisfies TextPrefixMatchOne, or
            /// ApplicantName contains GlobalState.yhm. Each test runs only if the one before it
            /// failed, and Count() &gt; 0 scans every segment.
            /// </summary>
            public bool MatchFirstTermUnlisted(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchOne).Count() > 0
                        || file.ApplicantName.Split('|').Where(TextPrefixMatchOne).Count() > 0
                        || file.ApplicantName.Contains(GlobalState.yhm));
            }
            /// <summary>
            /// Two-term form of the applicant filter, using the Two variants of the segment
            /// predicates in the same short-circuit order.
            /// </summary>
            public bool MatchFirstTwoTermsUnlisted(ResourceFile file)
            {
                return file.CategoryId == flid && file.IsReviewed.Value
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[0])
                    && file.Remark.ToLower().Contains(FilterText.Split('|')[1])
                    && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchTwo).Count() > 0
                        || file.ApplicantName.Split('|').Where(TextPrefixMatchTwo).Count() > 0
                        || file.ApplicantName.Contains(GlobalState.yhm));
            }
        }
    }
}
