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
            private static Func<string, bool> CachedTokenPredicate1;
            private static Func<string, bool> CachedTokenPredicate2;
            private static Func<string, bool> CachedTokenPredicate3;
            private static Func<string, bool> CachedTokenPredicate4;
            private static Func<string, bool> CachedTokenPredicate5;
            private static Func<string, bool> CachedTokenPredicate6;
            private static Func<string, bool> CachedTokenPredicate7;
            private static Func<string, bool> CachedTokenPredicate8;
            private static Func<string, bool> CachedTokenPredicate9;
            private static Func<string, bool> CachedTokenPredicate10;
            private static Func<string, bool> CachedTokenPredicate11;
            private static Func<string, bool> CachedTokenPredicate12;
            private static Func<string, bool> CachedTokenPredicate13;
            private static Func<string, bool> CachedTokenPredicate14;
            private static Func<string, bool> CachedTokenPredicate15;
            private static Func<string, bool> CachedTokenPredicate16;
            private static Func<string, bool> CachedTokenPredicate17;
            private static Func<string, bool> CachedTokenPredicate18;
            private static Func<string, bool> CachedTokenPredicate19;
            private static Func<string, bool> CachedTokenPredicate20;

            /// <summary>
            /// Keeps a reviewed file of category flid only if its lower-cased remark contains all
            /// five '|'-separated keyword terms and its upload year equals YearText. No applicant
            /// check is made here, unlike the Excluded and other Year variants.
            /// </summary>
            public bool MatchFiveTokensYear(ResourceFile aa)
            {
                // IsReviewed is nullable; .Value throws when it is null, so a file with no review
                // flag raises an exception instead of being skipped. CategoryId is compared first,
                // so only files of the chosen category reach it.
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    // Only the remark is lower-cased, so the keyword terms must already be lower
                    // case to match. A null remark throws here.
                    string remark = aa.Remark.ToLower();
                    // Keywords must hold at least five '|'-separated terms for this method, or
                    // indexing keys[4] throws. An empty term matches every remark, because
                    // Contains("") is true.
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]) && remark.Contains(keys[1]) && remark.Contains(keys[2])
                        && remark.Contains(keys[3]) && remark.Contains(keys[4]))
                    {
                        // Convert.ToInt32 throws on non-numeric YearText. A null YearText converts
                        // to 0, which no upload year matches. UploadTime must have a value.
                        return aa.UploadTime.Value.Year == Convert.ToInt32(YearText);
                    }
                }
                return false;
            }

            /// <summary>
            /// Keeps a reviewed file of category flid whose remark contains the first keyword term,
            /// then applies the applicant check. The file is shown when any '|'-separated applicant
            /// token and the user's ssbm are prefixes of one another, or when the whole
            /// ApplicantName contains yhm.
            /// </summary>
            public bool MatchOneTokenExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    if (remark.Contains(keys[0]))
                    {
                        // Example: ApplicantName "01|0203" with ssbm "0203" matches on the second
                        // token. With ssbm "02", "0203" starts with ssbm and matches through the
                        // second predicate. An empty token is a prefix of any ssbm, so a trailing
                        // '|' makes every user match.
                        string[] applicants = aa.ApplicantName.Split('|');
                        // The delegate is created once and reused for every later file. The field
                        // is assigned without a lock, so two threads can both create it, which
                        // only costs an extra allocation.
                        if (CachedTokenPredicate1 == null)
                        {
                            CachedTokenPredicate1 = new Func<string, bool>(TokenPrefixOfCode1);
                        }
                        // The first test asks whether a token is a prefix of the user's ssbm (the
                        // department code lies within that applicant entry). The second test below
                        // asks the reverse. Either one succeeding returns true.
                        if (applicants.Where(CachedTokenPredicate1).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate2 == null)
                            {
                                CachedTokenPredicate2 = new Func<string, bool>(CodePrefixOfToken1);
                            }
                            if (applicants.Where(CachedTokenPredicate2).Count<string>() <= 0)
                            {
                                // Last resort: a substring match of yhm against the raw
                                // ApplicantName, separators included. A partial name can therefore
                                // match, and an empty yhm always matches.
                                return aa.ApplicantName.Contains(GlobalState.yhm);
                            }
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Same as MatchOneTokenExcluded but requires the first two keyword terms. Keywords
            /// must split into at least two parts.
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
                        if (CachedTokenPredicate3 == null)
                        {
                            CachedTokenPredicate3 = new Func<string, bool>(TokenPrefixOfCode2);
                        }
                        if (applicants.Where(CachedTokenPredicate3).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate4 == null)
                            {
                                CachedTokenPredicate4 = new Func<string, bool>(CodePrefixOfToken2);
                            }
                            if (applicants.Where(CachedTokenPredicate4).Count<string>() <= 0)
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
            /// Same applicant rule, requiring the first three keyword terms.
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
                        if (CachedTokenPredicate5 == null)
                        {
                            CachedTokenPredicate5 = new Func<string, bool>(TokenPrefixOfCode3);
                        }
                        if (applicants.Where(CachedTokenPredicate5).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate6 == null)
                            {
                                CachedTokenPredicate6 = new Func<string, bool>(CodePrefixOfToken3);
                            }
                            if (applicants.Where(CachedTokenPredicate6).Count<string>() <= 0)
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
            /// Same applicant rule, requiring the first four keyword terms.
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
                        if (CachedTokenPredicate7 == null)
                        {
                            CachedTokenPredicate7 = new Func<string, bool>(TokenPrefixOfCode4);
                        }
                        if (applicants.Where(CachedTokenPredicate7).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate8 == null)
                            {
                                CachedTokenPredicate8 = new Func<string, bool>(CodePrefixOfToken4);
                            }
                            if (applicants.Where(CachedTokenPredicate8).Count<string>() <= 0)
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
            /// Same applicant rule, requiring all five keyword terms. Keywords needs at least five
            /// parts.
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
                        if (CachedTokenPredicate9 == null)
                        {
                            CachedTokenPredicate9 = new Func<string, bool>(TokenPrefixOfCode5);
                        }
                        if (applicants.Where(CachedTokenPredicate9).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate10 == null)
                            {
                                CachedTokenPredicate10 = new Func<string, bool>(CodePrefixOfToken5);
                            }
                            if (applicants.Where(CachedTokenPredicate10).Count<string>() <= 0)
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
            /// Requires the first keyword term and an upload year equal to YearText, then applies
            /// the applicant rule.
            /// </summary>
            public bool MatchOneTokenYear(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string remark = aa.Remark.ToLower();
                    string[] keys = Keywords.Split('|');
                    // The year comparison comes after the keyword test, so YearText is parsed only
                    // for files that already match the term. A bad YearText therefore throws only
                    // once such a file exists.
                    if (remark.Contains(keys[0]) && aa.UploadTime.Value.Year == Convert.ToInt32(YearText))
                    {
                        string[] applicants = aa.ApplicantName.Split('|');
                        if (CachedTokenPredicate11 == null)
                        {
                            CachedTokenPredicate11 = new Func<string, bool>(TokenPrefixOfCode6);
                        }
                        if (applicants.Where(CachedTokenPredicate11).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate12 == null)
                            {
                                CachedTokenPredicate12 = new Func<string, bool>(CodePrefixOfToken6);
                            }
                            if (applicants.Where(CachedTokenPredicate12).Count<string>() <= 0)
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
            /// Requires two keyword terms and the upload year, then applies the applicant rule.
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
                        if (CachedTokenPredicate13 == null)
                        {
                            CachedTokenPredicate13 = new Func<string, bool>(TokenPrefixOfCode7);
                        }
                        if (applicants.Where(CachedTokenPredicate13).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate14 == null)
                            {
                                CachedTokenPredicate14 = new Func<string, bool>(CodePrefixOfToken7);
                            }
                            if (applicants.Where(CachedTokenPredicate14).Count<string>() <= 0)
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
            /// Requires three keyword terms and the upload year, then applies the applicant rule.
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
                        if (CachedTokenPredicate15 == null)
                        {
                            CachedTokenPredicate15 = new Func<string, bool>(TokenPrefixOfCode8);
                        }
                        if (applicants.Where(CachedTokenPredicate15).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate16 == null)
                            {
                                CachedTokenPredicate16 = new Func<string, bool>(CodePrefixOfToken8);
                            }
                            if (applicants.Where(CachedTokenPredicate16).Count<string>() <= 0)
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
            /// Requires four keyword terms and the upload year, then applies the applicant rule.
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
                        if (CachedTokenPredicate17 == null)
                        {
                            CachedTokenPredicate17 = new Func<string, bool>(TokenPrefixOfCode9);
                        }
                        if (applicants.Where(CachedTokenPredicate17).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate18 == null)
                            {
                                CachedTokenPredicate18 = new Func<string, bool>(CodePrefixOfToken9);
                            }
                            if (applicants.Where(CachedTokenPredicate18).Count<string>() <= 0)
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
            /// Requires all five keyword terms and the upload year, then applies the applicant
            /// rule. This is the strictest filter.
            /// </summary>
            public bool MatchFiveTokensYearExcluded(ResourceFile aa)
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
                        if (CachedTokenPredicate19 == null)
                        {
                            CachedTokenPredicate19 = new Func<string, bool>(TokenPrefixOfCode10);
                        }
                        if (applicants.Where(CachedTokenPredicate19).Count<string>() <= 0)
                        {
                            if (CachedTokenPredicate20 == null)
                            {
                                CachedTokenPredicate20 = new Func<string, bool>(CodePrefixOfToken10);
                            }
                            if (applicants.Where(CachedTokenPredicate20).Count<string>() <= 0)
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
            /// True when the applicant token is a prefix of the user's ssbm. StartsWith(string)
            /// here is culture-sensitive, and a null ssbm throws.
            /// </summary>
            private static bool TokenPrefixOfCode1(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            /// <summary>
            /// True when the token begins with the user's ssbm. An empty ssbm makes every token
            /// match.
            /// </summary>
            private static bool CodePrefixOfToken1(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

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

            private static bool TokenPrefixOfCode5(string token)
            {
                return GlobalState.ssbm.StartsWith(token);
            }

            private static bool CodePrefixOfToken5(string token)
            {
                return token.StartsWith(GlobalState.ssbm);
            }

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
        /// Filter used when no keyword terms apply: category and review state only, with or without
        /// the applicant rule.
        /// </summary>
        private sealed class CategoryFilterOne
        {
            /// <summary>
            /// Category id a file must carry to pass. It is set by the caller before the methods
            /// are used as predicates.
            /// </summary>
            public int flid;
            private static Func<string, bool> CachedTokenPredicate21;
            private static Func<string, bool> CachedTokenPredicate22;

            /// <summary>
            /// Category and review filter with no applicant restriction.
            /// </summary>
            public bool MatchesId(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value;
            }

            /// <summary>
            /// Category and review filter plus the ssbm prefix test in both directions, falling
            /// back to a yhm substring match.
            /// </summary>
            public bool MatchesCodeExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string[] applicants = aa.ApplicantName.Split('|');
                    if (CachedTokenPredicate21 == null)
                    {
                        CachedTokenPredicate21 = new Func<string, bool>(TokenPrefixOfCode11);
                    }
                    if (applicants.Where(CachedTokenPredicate21).Count<string>() <= 0)
                    {
                        if (CachedTokenPredicate22 == null)
                        {
                            CachedTokenPredicate22 = new Func<string, bool>(CodePrefixOfToken11);
                        }
                        if (applicants.Where(CachedTokenPredicate22).Count<string>() <= 0)
                        {
                            return aa.ApplicantName.Contains(GlobalState.yhm);
                        }
                    }
                    return true;
                }
                return false;
            }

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
            public int flid;
            private static Func<string, bool> CachedTokenPredicate23;
            private static Func<string, bool> CachedTokenPredicate24;

            /// <summary>
            /// Category and review filter with no applicant restriction.
            /// </summary>
            public bool MatchesId(ResourceFile aa)
            {
                return aa.CategoryId == flid && aa.IsReviewed.Value;
            }

            /// <summary>
            /// Same rule as CategoryFilterOne.MatchesCodeExcluded, using this class's own cached
            /// delegates.
            /// </summary>
            public bool MatchesCodeExcluded(ResourceFile aa)
            {
                if (aa.CategoryId == flid && aa.IsReviewed.Value)
                {
                    string[] applicants = aa.ApplicantName.Split('|');
                    if (CachedTokenPredicate23 == null)
                    {
                        CachedTokenPredicate23 = new Func<string, bool>(CategoryFilterOne.TokenPrefixOfCode11);
                    }
                    if (applicants.Where(CachedTokenPredicate23).Count<string>() <= 0)
                    {
                        if (CachedTokenPredicate24 == null)
                        {
                            CachedTokenPredicate24 = new Func<string, bool>(CategoryFilterOne.CodePrefixOfToken11);
                        }
                        if (applicants.Where(CachedTokenPredicate24).Count<string>() <= 0)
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
