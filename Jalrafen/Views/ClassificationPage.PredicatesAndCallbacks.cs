/*
 * Holds the key selectors, predicates and callbacks of ClassificationPage. Static selectors read
 * download count, upload time or review status from a ResourceFile. Instance predicates compare
 * files and accounts with the record held in gyzysh_bt. Loaded handlers set QueryStatusText and
 * then call a listing method. The nested FilterContext carries a category id, pipe-separated
 * keywords and a year text, which its Match methods test together; the predicates read gyzysh_bt
 * and the FilterContext fields at call time, so these must be set before the predicates run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Jalrafen.ServiceReference_wcfhs;
using Silverlight.Web;
using System.ServiceModel.DomainServices.Client;
using System.ComponentModel.DataAnnotations;

namespace Silverlight.Views
{
    using StringTable = global::StringTable.StringTable;
    public partial class ClassificationPage : Page
    {
        /// <summary>
        /// Selectors 01 to 17 each return DownloadCount unchanged, paired with SelectDate methods
        /// that return UploadTime. Both keys are nullable, so a file with no count or time yields
        /// null rather than a default value.
        /// </summary>
        private static int? SelectDownloadCount01(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate01(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount02(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate02(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount03(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate03(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount04(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate04(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount05(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate05(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount06(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate06(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount07(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate07(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount08(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate08(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount09(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate09(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount10(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate10(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount11(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate11(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount12(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate12(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount13(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate13(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount14(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate14(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount15(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate15(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount16(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate16(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectDownloadCount17(ResourceFile file)
        {
            return file.DownloadCount;
        }

        private static DateTime? SelectDate17(ResourceFile file)
        {
            return file.UploadTime;
        }

        /// <summary>
        /// SelectRating01 and SelectRating02 return ReviewStatus as an int?, passing null through
        /// as it is.
        /// </summary>
        private static int? SelectRating01(ResourceFile file)
        {
            return file.ReviewStatus;
        }

        private static DateTime? SelectDate18(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static int? SelectRating02(ResourceFile file)
        {
            return file.ReviewStatus;
        }

        private static DateTime? SelectDate19(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static DateTime? SelectDate20(ResourceFile file)
        {
            return file.UploadTime;
        }

        private static DateTime? SelectDate21(ResourceFile file)
        {
            return file.UploadTime;
        }

        /// <summary>
        /// Trims the text, then tests whether it contains StringTable entry 4056 as an ordinal
        /// substring. A null text throws on Trim before any test is made.
        /// </summary>
        private static bool HasKeyword(string text)
        {
            return text.Trim().Contains(StringTable.uMNeEhpHw9(4056));
        }

        /// <summary>
        /// Returns true exactly when HasKeyword returns false for the same text, and throws on null
        /// in the same way.
        /// </summary>
        private static bool LacksKeyword(string text)
        {
            return !text.Trim().Contains(StringTable.uMNeEhpHw9(4056));
        }

        /// <summary>
        /// Returns the first two characters, so "07abc" gives "07". Text shorter than two
        /// characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private static string GetPrefixTwo(string text)
        {
            return text.Substring(0, 2);
        }

        /// <summary>
        /// Only sets the status text from StringTable entry 17808; unlike the other Loaded handlers
        /// below, it starts no listing.
        /// </summary>
        private void OnRefreshLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = StringTable.uMNeEhpHw9(17808);
        }

        /// <summary>
        /// Matches when the file ID equals gyzysh_bt.ID. MatchesSelectedRecordId and
        /// HasSelectedRecordId repeat the same test. gyzysh_bt is read on each call, so it must be
        /// set before this runs.
        /// </summary>
        private bool IsSelectedRecord(ResourceFile file)
        {
            return file.ID == gyzysh_bt.ID;
        }

        /// <summary>
        /// Takes the text before the first '|' in gyzysh_bt.fbyh and compares it case-sensitively
        /// with UserName. For "abc|x" only "abc" matches, and a value without '|' is compared
        /// whole. HasSelectedKey and IsSelectedKey repeat this test.
        /// </summary>
        private bool MatchesSelectedKey(UserAccount user)
        {
            return gyzysh_bt.fbyh.Split('|')[0] == user.UserName;
        }

        private bool MatchesSelectedRecordId(ResourceFile file)
        {
            return file.ID == gyzysh_bt.ID;
        }

        private bool HasSelectedKey(UserAccount user)
        {
            return gyzysh_bt.fbyh.Split('|')[0] == user.UserName;
        }

        private bool HasSelectedRecordId(ResourceFile file)
        {
            return file.ID == gyzysh_bt.ID;
        }

        private bool IsSelectedKey(UserAccount user)
        {
            return gyzysh_bt.fbyh.Split('|')[0] == user.UserName;
        }

        /// <summary>
        /// Static completion handler: a true Result does nothing, while a false one shows a modal
        /// OK box saying the file does not exist and asking the user to contact the administrator.
        /// </summary>
        private static void OnFileExistsChecked(object sender, IsFileexcistCompletedEventArgs e)
        {
            if (e.Result)
            {
            }
            else
            {
                MessageBox.Show("文件不存在，请联系管理员！", "提示", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Sets the status text first and then calls ListMostDownloaded, so the text is in place
        /// while the listing runs. The next two handlers follow the same order for ListBestRated
        /// and ListNewest.
        /// </summary>
        private void OnMostDownloadedLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = StringTable.uMNeEhpHw9(17808);
            ListMostDownloaded();
        }

        private void OnBestRatedLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = StringTable.uMNeEhpHw9(17808);
            ListBestRated();
        }

        private void OnNewestLoaded(object sender, EventArgs e)
        {
            QueryStatusText.Text = StringTable.uMNeEhpHw9(17808);
            ListNewest();
        }

        private sealed partial class FilterContext
        {
            /// <summary>
            /// The year predicates parse YearText with Convert.ToInt32 on every call, so "2012"
            /// compares as 2012, null becomes 0, and non-numeric text throws FormatException.
            /// </summary>
            public string YearText;
            /// <summary>
            /// Holds the search terms separated by '|'. Each predicate indexes a fixed number of
            /// parts, so Keywords must split into at least that many parts or
            /// IndexOutOfRangeException is thrown.
            /// </summary>
            public string Keywords;
            /// <summary>
            /// Every predicate compares flid with CategoryId first, so a file from another category
            /// fails before its remark is read.
            /// </summary>
            public int flid;

            /// <summary>
            /// All Match methods share one chain, evaluated left to right with short-circuit
            /// &amp;&amp;: the category, then IsReviewed.Value, then each keyword part.
            /// IsReviewed.Value throws when IsReviewed is null. Each keyword part is searched as
            /// given inside the lowercased Remark.
            /// </summary>
            public bool MatchOneKeyword(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0]);
            }

            /// <summary>
            /// Requires the first two parts. With Keywords "ab|cd", a remark "XABYCD" lowercases to
            /// "xabycd" and matches, while "xab" fails. Any parts beyond the second are ignored.
            /// </summary>
            public bool MatchTwoKeywords(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1]);
            }

            /// <summary>
            /// Splits Keywords again for each part it tests; parts past the third are ignored.
            /// </summary>
            public bool MatchThreeKeywords(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[2]);
            }

            public bool MatchFourKeywords(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[2])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[3]);
            }

            /// <summary>
            /// Needs at least five parts, the fifth being index 4. Any further parts are not
            /// checked.
            /// </summary>
            public bool MatchFiveKeywords(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[2])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[3])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[4]);
            }

            /// <summary>
            /// Adds a year test after the keyword test, and UploadTime.Value throws when the upload
            /// time is null. For example, with Keywords "lab" and YearText "2012", it matches a
            /// reviewed file in category flid whose lowercased remark contains "lab" and that was
            /// uploaded during 2012.
            /// </summary>
            public bool MatchKeywordAndYear(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }

            public bool MatchTwoKeywordsAndYear(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }

            public bool MatchThreeKeywordsAndYear(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[2])
                                             && aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }

            /// <summary>
            /// The year test comes last, so UploadTime and YearText are only touched for files that
            /// have already passed every keyword.
            /// </summary>
            public bool MatchFourKeywordsAndYear(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value && aa.Remark.ToLower().Contains(Keywords.Split('|')[0])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[1])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[2])
                                             && aa.Remark.ToLower().Contains(Keywords.Split('|')[3])
                                             && aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
            }
        }
    }
}
