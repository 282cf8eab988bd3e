/*
 * Supplies predicates that decide which ResourceFile items are kept, each suitable as a Where
 * filter over a file list. Every predicate first requires the file's CategoryId to equal the
 * instance's flid and IsReviewed to be true. Some then require the lower-cased Remark to contain
 * the first one to five '|'-separated Keywords terms, and some require the upload year to equal
 * YearText. Every FilterContext predicate except MatchFiveKeywordsAndYear, and both
 * MatchesCodeExcluded methods, then apply one applicant rule. That rule passes if any
 * '|'-separated ApplicantName token and GlobalState.ssbm are prefixes of one another, and
 * otherwise passes only if ApplicantName contains GlobalState.yhm. flid, Keywords and YearText
 * must be set before filtering, while ssbm and yhm are read from GlobalState on every call.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Silverlight.Web;
using Jalrafen;

namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        private sealed partial class FilterContext
        {
            /// <summary>
            /// Keeps a reviewed file of category flid only if its lower-cased remark contains all
            /// five '|'-separated keyword terms and its upload year equals YearText. No applicant
            /// check is made here, unlike the Tokens variants.
            /// </summary>
            public bool MatchFiveKeywordsAndYear(ResourceFile aa)
            {
                // The category and review test comes first, and && short-circuits, so Remark,
                // Keywords and UploadTime are only read for reviewed files of category flid.
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    // Keywords is split again on every call and must hold at least five terms, or
                    // indexing keys[4] throws IndexOutOfRangeException. Only the remark is
                    // lower-cased, so terms are compared exactly as written in Keywords.
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]) && remark.Contains(keys[4]))
                    {
                        // YearText is parsed once per file. A non-numeric value throws
                        // FormatException, and a null string converts to 0, which no DateTime year
                        // equals, so nothing matches.
                        return aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
                    }
                }
                // Reached for a wrong category, an unreviewed file or any missing term.
                return false;
            }

            /// <summary>
            /// Keeps reviewed files of category flid whose lower-cased remark contains the first
            /// Keywords term, then lets the applicant rule decide. No year is checked.
            /// </summary>
            public bool MatchOneTokenExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]))
                    {
                        // Split keeps empty entries, so "a|" or "a||b" yields an empty token.
                        // ssbm.StartsWith("") is true, which makes such a file pass at the first
                        // test.
                        string[] applicants = aa.ApplicantName.Split('|');
                        // Count() <= 0 means no token is a leading part of ssbm. For example, with
                        // ssbm "0102" the token "01" counts, and the method skips to return true.
                        if (applicants.Where(TokenPrefixOfCode1).Count() <= 0)
                        {
                            // This is the reverse direction: tokens that extend ssbm, such as
                            // "010203" for ssbm "0102". Only when neither direction matches does
                            // the decision fall to the name check.
                            if (applicants.Where(CodePrefixOfToken1).Count() <= 0)
                            {
                                // Contains searches the whole ApplicantName string rather than
                                // single tokens, so a yhm that is only part of a longer token also
                                // passes.
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        // Reached when some token matched ssbm in either direction. yhm is not
                        // consulted in that case.
                        return true;
                    }
                }
                // Wrong category, unreviewed file or missing first term.
                return false;
            }

            /// <summary>
            /// Same flow as MatchOneTokenExcluded, but the remark must contain both of the first
            /// two terms, so Keywords needs at least two.
            /// </summary>
            public bool MatchTwoTokensExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        // The helpers numbered 2 test exactly what those numbered 1 test. Only the
                        // suffix differs.
                        if (applicants.Where(TokenPrefixOfCode2).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken2).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                // Returned for a wrong category, an unreviewed file or either term absent.
                return false;
            }

            /// <summary>
            /// Same flow again, requiring the first three terms. Fewer than three terms in Keywords
            /// throws at keys[2].
            /// </summary>
            public bool MatchThreeTokensExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2]))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        // The prefix test is the same as in the other predicates, here through the
                        // helpers numbered 3.
                        if (applicants.Where(TokenPrefixOfCode3).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken3).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Same flow, requiring the first four terms. Keywords must split into at least four
            /// parts.
            /// </summary>
            public bool MatchFourTokensExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode4).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken4).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Requires the same five terms as MatchFiveKeywordsAndYear, but applies the applicant
            /// rule in place of the year test.
            /// </summary>
            public bool MatchFiveTokensExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]) && remark.Contains(keys[4]))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode5).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken5).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Adds the year test to the single-term match. It sits last in the same &amp;&amp;
            /// chain, so YearText is parsed only for files whose remark already contains the first
            /// term.
            /// </summary>
            public bool MatchOneTokenYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode6).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken6).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        // A year mismatch never reaches here. It falls through to return false
                        // along with keyword failures.
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Two-term variant with the year test. A file from a different year is rejected before
            /// ApplicantName is split.
            /// </summary>
            public bool MatchTwoTokensYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1])
                        && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode7).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken7).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Three-term variant with the year test, otherwise the same as
            /// MatchThreeTokensExcluded.
            /// </summary>
            public bool MatchThreeTokensYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode8).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken8).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Four-term variant with the year test. Both the term count and a numeric YearText are
            /// preconditions.
            /// </summary>
            public bool MatchFourTokensYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]) && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode9).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken9).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Strictest variant: five terms, the year and the applicant rule must all hold. It is
            /// MatchFiveKeywordsAndYear with the applicant rule added.
            /// </summary>
            public bool MatchFiveTokensYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]) && remark.Contains(keys[4])
                        && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (applicants.Where(TokenPrefixOfCode10).Count() <= 0)
                        {
                            if (applicants.Where(CodePrefixOfToken10).Count() <= 0)
                            {
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Helper pairs 1 to 10 behave identically. TokenPrefixOfCode tests whether the token
            /// is a leading part of GlobalState.ssbm, and CodePrefixOfToken tests whether ssbm is a
            /// leading part of the token. Being static, they read ssbm at call time.
            /// </summary>
            private static bool TokenPrefixOfCode1(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            /// <summary>
            /// For example, ssbm "0102" with token "010203" gives true here and false in
            /// TokenPrefixOfCode1. When the token equals ssbm exactly, both return true.
            /// </summary>
            private static bool CodePrefixOfToken1(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Used only by MatchTwoTokensExcluded.
            /// </summary>
            private static bool TokenPrefixOfCode2(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken2(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            private static bool TokenPrefixOfCode3(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken3(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            private static bool TokenPrefixOfCode4(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken4(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Used only by MatchFiveTokensExcluded.
            /// </summary>
            private static bool TokenPrefixOfCode5(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken5(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Helpers 6 to 10 serve the year variants, one pair for each predicate.
            /// </summary>
            private static bool TokenPrefixOfCode6(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken6(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            private static bool TokenPrefixOfCode7(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken7(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            private static bool TokenPrefixOfCode8(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken8(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            private static bool TokenPrefixOfCode9(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken9(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

            /// <summary>
            /// Used only by MatchFiveTokensYear.
            /// </summary>
            private static bool TokenPrefixOfCode10(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken10(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }
        }

        /// <summary>
        /// Variant without keywords or years: only the category, the review flag and, in
        /// MatchesCodeExcluded, the applicant rule apply.
        /// </summary>
        private sealed class CategoryFilterOne
        {
            /// <summary>
            /// Category id compared against CategoryId. It is 0 until assigned.
            /// </summary>
            public int flid;

            /// <summary>
            /// Plain category-and-review test with no applicant check, so ApplicantName may be
            /// anything.
            /// </summary>
            public bool MatchesId(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value;
            }

            /// <summary>
            /// Applies the same applicant rule as the FilterContext predicates but has no remark
            /// test, so Remark and Keywords are never read.
            /// </summary>
            public bool MatchesCodeExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string[] applicants = aa.ApplicantName.Split('|');
                    if (applicants.Where(TokenPrefixOfCode11).Count() <= 0)
                    {
                        if (applicants.Where(CodePrefixOfToken11).Count() <= 0)
                        {
                            return aa.ApplicantName.Contains(GlobalState.yhm);
                        }
                    }
                    // Some token matched ssbm in one direction or the other.
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Internal rather than private so that CategoryFilterTwo can pass them to Where as
            /// predicates.
            /// </summary>
            internal static bool TokenPrefixOfCode11(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            internal static bool CodePrefixOfToken11(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }
        }

        private sealed partial class CategoryFilterTwo
        {
            /// <summary>
            /// Set independently of CategoryFilterOne.flid. The two classes share only the static
            /// helpers.
            /// </summary>
            public int flid;

            /// <summary>
            /// Identical to CategoryFilterOne.MatchesId but compares against this instance's flid.
            /// </summary>
            public bool MatchesId(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value;
            }

            /// <summary>
            /// Same rule as CategoryFilterOne.MatchesCodeExcluded, with the same prefix tests.
            /// </summary>
            public bool MatchesCodeExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string[] applicants = aa.ApplicantName.Split('|');
                    // Because it borrows CategoryFilterOne's helpers, any change to them alters
                    // both classes at once.
                    if (applicants.Where(CategoryFilterOne.TokenPrefixOfCode11).Count() <= 0)
                    {
                        if (applicants.Where(CategoryFilterOne.CodePrefixOfToken11).Count() <= 0)
                        {
                            return aa.ApplicantName.Contains(GlobalState.yhm);
                        }
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
