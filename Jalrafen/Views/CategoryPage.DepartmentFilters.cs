/*
 * Decides whether a ResourceFile record passes a category page's search and access filter, one
 * boolean predicate per variant. Each MatchRecordTerms method requires the record's CategoryId to
 * equal the flid field, the record to be reviewed, and its lowercased Remark to contain each of
 * the first N '|'-separated segments of FilterText; ByYear variants also require the upload year
 * to equal YearText parsed as an integer. Each then applies an access clause over ApplicantName,
 * using a pair of prefix predicates against GlobalState.ssbm or a substring test for
 * GlobalState.yhm. Because && short-circuits, the conditions run left to right and stop at the
 * first false one.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Silverlight.Web;
using Jalrafen;

namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        private sealed partial class FilterCriteria
        {
            /// <summary>
            /// FilterText needs at least three '|'-separated segments; with fewer, indexing [2]
            /// throws IndexOutOfRangeException, but only for records that already passed the
            /// category and review checks. Segments after the third are ignored. Example:
            /// FilterText "tax|2020|draft" accepts a reviewed record whose Remark "Draft Tax Form
            /// 2020" lowers to "draft tax form 2020".
            /// </summary>
            public bool MatchRecordTerms3(ResourceFile file)
            {
                // The first clause is true only when CategoryId has a value equal to flid;
                // IsReviewed.Value throws InvalidOperationException when IsReviewed is null, and a
                // null Remark or ApplicantName throws NullReferenceException.
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchThree).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchThree).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Same test with a fourth segment, so "a|b|c" throws IndexOutOfRangeException here for
            /// any record that reaches the Remark checks.
            /// </summary>
            public bool MatchRecordTerms4(ResourceFile file)
            {
                // The access clause passes when one ApplicantName part and ssbm are prefixes of
                // one another, or yhm occurs anywhere in ApplicantName. Example: with ssbm "0102",
                // ApplicantName "01|0305" passes through part "01", and "010203" passes because it
                // starts with "0102".
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[3]) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchFour).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchFour).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Five-segment form; it needs at least five segments and uses the Five predicate pair
            /// in the access clause.
            /// </summary>
            public bool MatchRecordTerms5(ResourceFile file)
            {
                // The yhm test searches the whole unsplit ApplicantName, so a match that spans a
                // '|' separator still counts.
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[3]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[4]) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchFive).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchFive).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Only segment [0] is checked, so a FilterText without any '|' is accepted.
            /// Convert.ToInt32 returns 0 for a null YearText, which no DateTime year equals, and
            /// throws FormatException for text such as "20a0".
            /// </summary>
            public bool MatchRecordTerms1ByYear(ResourceFile file)
            {
                // A null UploadTime throws InvalidOperationException. Example: with YearText
                // "2021", an UploadTime in March 2021 gives Year 2021 and passes.
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.UploadTime.Value.Year == Convert.ToInt32(this.YearText) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchSix).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchSix).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Two segments plus the year test; YearText is parsed again for every record.
            /// </summary>
            public bool MatchRecordTerms2ByYear(ResourceFile file)
            {
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.UploadTime.Value.Year == Convert.ToInt32(this.YearText) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchSeven).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchSeven).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Three segments plus the year test.
            /// </summary>
            public bool MatchRecordTerms3ByYear(ResourceFile file)
            {
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && file.UploadTime.Value.Year == Convert.ToInt32(this.YearText) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchEight).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchEight).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Four segments plus the year test.
            /// </summary>
            public bool MatchRecordTerms4ByYear(ResourceFile file)
            {
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[3]) && file.UploadTime.Value.Year == Convert.ToInt32(this.YearText) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchNine).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchNine).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Five segments plus the year test, the widest variant.
            /// </summary>
            public bool MatchRecordTerms5ByYear(ResourceFile file)
            {
                return (!(file.CategoryId != this.flid || !file.CategoryId.HasValue) && file.IsReviewed.Value && file.Remark.ToLower().Contains(this.FilterText.Split('|')[0]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[1]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[2]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[3]) && file.Remark.ToLower().Contains(this.FilterText.Split('|')[4]) && file.UploadTime.Value.Year == Convert.ToInt32(this.YearText) && (file.ApplicantName.Split('|').Where(SubjectPrefixMatchTen).Count<string>() > 0 || file.ApplicantName.Split('|').Where(TextPrefixMatchTen).Count<string>() > 0 || file.ApplicantName.Contains(GlobalState.yhm)));
            }

            /// <summary>
            /// Passes when the whole part is a leading piece of ssbm. Example: with ssbm "0102",
            /// the parts "0", "01" and "0102" pass, and "0103" fails. A null ssbm throws
            /// NullReferenceException.
            /// </summary>
            private static bool SubjectPrefixMatchOne(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            /// <summary>
            /// Passes when the part extends ssbm. Example: with ssbm "01", the parts "01" and
            /// "0102" pass. A null ssbm makes StartsWith throw ArgumentNullException.
            /// </summary>
            private static bool TextPrefixMatchOne(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Same prefix-of-ssbm test as SubjectPrefixMatchOne.
            /// </summary>
            private static bool SubjectPrefixMatchTwo(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            /// <summary>
            /// Same extends-ssbm test as TextPrefixMatchOne.
            /// </summary>
            private static bool TextPrefixMatchTwo(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchThree(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchThree(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchFour(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchFour(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchFive(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchFive(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchSix(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchSix(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchSeven(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchSeven(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchEight(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchEight(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            private static bool SubjectPrefixMatchNine(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            private static bool TextPrefixMatchNine(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Used by MatchRecordTerms5ByYear. StartsWith(string) compares with the current
            /// culture, not ordinally.
            /// </summary>
            private static bool SubjectPrefixMatchTen(string part)
            {
                return GlobalState.ssbm.StartsWith(part);
            }

            /// <summary>
            /// The counterpart for MatchRecordTerms5ByYear. Together with SubjectPrefixMatchTen, a
            /// part matches when either string is a prefix of the other.
            /// </summary>
            private static bool TextPrefixMatchTen(string part)
            {
                return part.StartsWith(GlobalState.ssbm);
            }
        }
    }
}
