/*
 * Selects resource files for an audit page and applies an approve-or-reject decision to a chosen
 * record. Each QueryFilter predicate applies these checks in order: the file's CategoryId must
 * equal flid, the lowercased Remark must contain the first N segments of the pipe-separated
 * KeywordFilter, and some predicates also require the upload year to equal Year. All predicates
 * then also require an ApplicantName starting with GlobalState.ssbm or GlobalState.yhm and a
 * FileName without a fixed table string. ApproveScope must have State, RecordId and Page set
 * before its load handler runs. The handler marks the matching files, and on approval it adds
 * values to the uploader's account and submits through Page.domainService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.ServiceModel.DomainServices.Client;
using Silverlight.Web;
using Jalrafen;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        /// <summary>
        /// 资源查询条件：分类、关键字（以|分隔）、年份
        /// </summary>
        private sealed partial class QueryFilter
        {
            /// <summary>
            /// 分类相同，说明包含前3个关键字
            /// </summary>
            public bool MatchThreeKeywords(ResourceFile file)
            {
                // The category test comes first, so a file from another category is rejected
                // without reading Remark, which could otherwise throw if null.
                if (file.CategoryId != flid)
                {
                    return false;
                }
                // Only the remark is lowercased, so matching ignores case only when the
                // KeywordFilter segments are already lower-case.
                string remark = file.Remark.ToLower();
                // KeywordFilter needs at least three segments, or keys[2] throws
                // IndexOutOfRangeException. With "a||c", keys[1] is empty and Contains("") is
                // always true, so an empty segment matches any remark.
                string[] keys = KeywordFilter.Split('|');
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2]))
                {
                    return false;
                }
                // Every predicate ends with this shared test. A file passes only if its applicant
                // name starts with either global value and its file name lacks the table string.
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前4个关键字
            /// </summary>
            public bool MatchFourKeywords(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                // With "a|b|c" there are only three segments, so keys[3] throws instead of
                // returning false.
                string[] keys = KeywordFilter.Split('|');
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2])
                    || !remark.Contains(keys[3]))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前5个关键字
            /// </summary>
            public bool MatchFiveKeywords(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                // Five segments are required. Any segments beyond the fifth are ignored, so
                // "a|b|c|d|e|f" never tests "f".
                string[] keys = KeywordFilter.Split('|');
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2])
                    || !remark.Contains(keys[3]) || !remark.Contains(keys[4]))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含第1个关键字，且上传年份相同
            /// </summary>
            public bool MatchOneKeywordInYear(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                // Only the first segment is used. A KeywordFilter with no '|' is tested as one
                // whole keyword.
                if (!file.Remark.ToLower().Contains(KeywordFilter.Split('|')[0]))
                {
                    return false;
                }
                // UploadTime is nullable, and .Value throws for a file with no upload time. Year
                // is converted again on every call and must convert to an integer, or
                // Convert.ToInt32 throws.
                if (file.UploadTime.Value.Year != Convert.ToInt32(Year))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前2个关键字，且上传年份相同
            /// </summary>
            public bool MatchTwoKeywordsInYear(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                string[] keys = KeywordFilter.Split('|');
                // Two segments are needed. A single-segment filter throws at keys[1].
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]))
                {
                    return false;
                }
                if (file.UploadTime.Value.Year != Convert.ToInt32(Year))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前3个关键字，且上传年份相同
            /// </summary>
            public bool MatchThreeKeywordsInYear(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                string[] keys = KeywordFilter.Split('|');
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2]))
                {
                    return false;
                }
                // The year is compared only after all three keywords match, so a wrong year is
                // reached only by files that already passed the remark test.
                if (file.UploadTime.Value.Year != Convert.ToInt32(Year))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前4个关键字，且上传年份相同
            /// </summary>
            public bool MatchFourKeywordsInYear(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                string[] keys = KeywordFilter.Split('|');
                // Four segments are required here, in the same order as MatchFourKeywords.
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2])
                    || !remark.Contains(keys[3]))
                {
                    return false;
                }
                if (file.UploadTime.Value.Year != Convert.ToInt32(Year))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }

            /// <summary>
            /// 分类相同，说明包含前5个关键字，且上传年份相同
            /// </summary>
            public bool MatchFiveKeywordsInYear(ResourceFile file)
            {
                if (file.CategoryId != flid)
                {
                    return false;
                }
                string remark = file.Remark.ToLower();
                string[] keys = KeywordFilter.Split('|');
                // Five segments are required, as in MatchFiveKeywords, before the year test.
                if (!remark.Contains(keys[0]) || !remark.Contains(keys[1]) || !remark.Contains(keys[2])
                    || !remark.Contains(keys[3]) || !remark.Contains(keys[4]))
                {
                    return false;
                }
                if (file.UploadTime.Value.Year != Convert.ToInt32(Year))
                {
                    return false;
                }
                return (file.ApplicantName.StartsWith(GlobalState.ssbm) || file.ApplicantName.StartsWith(GlobalState.yhm))
                    && !file.FileName.Contains(StringTable.StringTable.uMNeEhpHw9(13604));
            }
        }

        /// <summary>
        /// 删除请求
        /// </summary>
        private sealed class DeleteRequest
        {
            /// <summary>
            /// Carries the ID of the record to delete.
            /// </summary>
            public long RecordId;
        }

        /// <summary>
        /// 审核操作
        /// </summary>
        private sealed class ApproveScope
        {
            /// <summary>
            /// Receives the review flag sfsh and the reviewer name shyhm when the handler runs.
            /// </summary>
            public ResourceItem State;
            public long RecordId;
            public AuditPage Page;

            /// <summary>
            /// 审核按钮：通过或不通过，通过时给上传人加分并保存
            /// </summary>
            public void OnApproveRecordLoaded(object sender, EventArgs e)
            {
                // Where is deferred. Each foreach and each First() below re-runs the filter over
                // Page.loadOperation.Entities, and First() throws if no entity has ID equal to
                // RecordId.
                IEnumerable<ResourceFile> files = Page.loadOperation.Entities.Where(MatchesRecordId);
                bool approved = false;
                // sfsh is reset to false before the radio button is read, so an unchecked button
                // leaves a rejection. IsChecked.Value throws if the button's state is null.
                State.sfsh = false;
                if (Page.rb_tgsh.IsChecked.Value)
                {
                    approved = true;
                    State.sfsh = true;
                }

                // Every file with the record ID gets the decision and the current user as
                // reviewer, whether or not it was approved.
                foreach (ResourceFile file in files)
                {
                    file.IsReviewed = approved;
                    file.ReviewerName = GlobalState.yhm;
                }

                if (approved)
                {
                    Page.ApprovalStatusText.Text = StringTable.StringTable.uMNeEhpHw9(19138);
                    // Only the first matching file receives ReviewScore and DownloadCount.
                    files.First().ReviewScore = GlobalState.hqscfs;
                    files.First().DownloadCount = GlobalState.hqxzsf;

                    //上传人加分
                    IEnumerable<UserAccount> users = Page.domainService.wn_yhs.Where(MatchesUser);
                    // When CityCode is null, both fields are overwritten, even if Points already
                    // had a value. Otherwise both are increased, so CityCode 5 with hqscfs 2
                    // becomes 7.
                    if (!users.First().CityCode.HasValue)
                    {
                        users.First().CityCode = GlobalState.hqscfs;
                        users.First().Points = GlobalState.hqxzsf;
                    }
                    else
                    {
                        users.First().CityCode += GlobalState.hqscfs;
                        users.First().Points += GlobalState.hqxzsf;
                    }
                    // Only the approval path submits here. The rejection branch sets the text and
                    // flags but calls no SubmitChanges in this handler.
                    Page.domainService.SubmitChanges();
                    Page.DeleteStatusText.Text = "";
                }
                else
                {
                    Page.ApprovalStatusText.Text = StringTable.StringTable.uMNeEhpHw9(19164);
                }

                // The approver line joins table strings with the user name yhm and zsxm.
                Page.ApproverText.Text = StringTable.StringTable.uMNeEhpHw9(19214) + GlobalState.yhm
                    + StringTable.StringTable.uMNeEhpHw9(26640) + GlobalState.zsxm
                    + StringTable.StringTable.uMNeEhpHw9(19250);
                // shyhm is set on both the approval and rejection paths, after the status texts
                // are updated.
                State.shyhm = GlobalState.yhm;
                Page.DeleteStatusText.Text = "";
                // The message box is shown last, after all fields and texts have been updated.
                MessageBox.Show(StringTable.StringTable.uMNeEhpHw9(26646), StringTable.StringTable.uMNeEhpHw9(2156), MessageBoxButton.OK);
            }

            /// <summary>
            /// Public so it can be passed as the Where predicate over loaded entities.
            /// </summary>
            public bool MatchesRecordId(ResourceFile file)
            {
                return file.ID == RecordId;
            }

            private bool MatchesUser(UserAccount user)
            {
                // The uploader's user name is taken as the text before the first '|' in the
                // selected resource's fbyh; an fbyh without '|' compares the whole name.
                return Page.selectedResource.fbyh.Split('|')[0] == user.UserName;
            }
        }
    }
}
