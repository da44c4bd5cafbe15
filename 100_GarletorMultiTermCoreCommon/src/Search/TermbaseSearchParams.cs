/*
 * Holds the inputs and results of termbase searches: per-termbase settings such as names, indexes,
 * locales and paging positions, query settings, and scored hits. SearchPosStruct keeps a paging
 * term as comma-separated decimal UTF-16 code units and decodes it back. Both parameter classes
 * can be built empty or copied member by member from their interface. HitTerm orders hits by
 * descending score and falls back to the invariant-culture term sort key when both scores are
 * zero.
 */
#region

using System;
using System.Text;

#endregion

namespace Garletor.MultiTerm.Core.Common.Search
{
    public struct SearchPosStruct
    {
        public string Term;
        public int EntryId;

        /// <summary>
        /// Encodes each UTF-16 code unit as its decimal value, comma-separated, e.g. "Ab" becomes
        /// "65,98"; an empty string gives "" because the loop never runs, and null stays null.
        /// </summary>
        public void SetTerm(string termText)
        {
            if (termText == null)
            {
                Term = null;
                return;
            }

            var w = new StringBuilder();
            for (int i = 0; i < termText.Length; i++)
            {
                w.Append(Convert.ToInt32(termText[i]));
                if (i < termText.Length - 1)
                    w.Append(",");
            }
            Term = w.ToString();
        }

        /// <summary>
        /// Reverses SetTerm by splitting on commas and turning each number back into text, e.g.
        /// "65,98" gives "Ab"; a null or empty Term gives null.
        /// </summary>
        public string GetTerm()
        {
            if (Term == null || Term == "")
                return null;
            var w = new StringBuilder();
            string[] chars = Term.Split(new[] { ',' });
            try
            {
                for (int i = 0; i < chars.Length; ++i)
                {
                    // Can't use Convert.ToChar() here because Convert.ToInt32() of 
                    // e.g. 65536 throws an overflow exception - 65536 is part of a 
                    // surrogate pair in UTF-16 and hence too large for one UTF-16 char
                    // (http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemTypeUInt32ClassToCharTopic.asp)
                    int code = Convert.ToInt32(chars[i]);
                    // Surrogate code units are appended as raw chars because char.ConvertFromUtf32
                    // throws for that range. For example, "55357,56832" appends 0xD83D and then
                    // 0xDE00, which rebuilds the original surrogate pair.
                    if (code >= 0xD800 && code <= 0xDFFF)
                        w.Append((char)code);
                    else
                        w.Append(char.ConvertFromUtf32(code));
                }
            }
            catch (Exception)
            {
                // Term is known to be non-empty at this point, so a malformed element such as
                // "65,x" ends decoding and the characters decoded before it ("A") are returned.
                if (Term == null || Term == "")
                    return null;
            }
            return w.ToString();
        }
    }

    public class TermbaseSearchParams : ITermbaseSearchParams
    {
        #region Constructor

        public TermbaseSearchParams()
        {
        }

        /// <summary>
        /// Copies each member of tbParams; the SearchPosStruct positions are copied as values,
        /// while TermbaseSearchAccess refers to the same object as the source. A null tbParams
        /// throws NullReferenceException.
        /// </summary>
        public TermbaseSearchParams(ITermbaseSearchParams tbParams)
        {
            TermbaseName = tbParams.TermbaseName;
            TermbaseCookie = tbParams.TermbaseCookie;
            SourceIndex = tbParams.SourceIndex;
            SourceLocale = tbParams.SourceLocale;
            TargetIndex = tbParams.TargetIndex;
            TargetLocale = tbParams.TargetLocale;
            IsLocalTermbase = tbParams.IsLocalTermbase;
            StartingPosNext = tbParams.StartingPosNext;
            StartingPosPrev = tbParams.StartingPosPrev;
            TermbaseAPIName = tbParams.TermbaseAPIName;
            TermbaseSearchAccess = tbParams.TermbaseSearchAccess;
        }

        #endregion

        #region Get/Set
public string TermbaseName { get; set; }
public string TermbaseCookie { get; set; }

        public string SourceIndex { get; set; }
        public string SourceLocale { get; set; }

        public void SetSourceIndex(string name, string locale)
        {
            SourceIndex = name;
            SourceLocale = locale;
        }
        public string TargetIndex { get; set; }
        public string TargetLocale { get; set; }

        public void SetTargetIndex(string name, string locale)
        {
            TargetIndex = name;
            TargetLocale = locale;
        }

public bool IsLocalTermbase { get; set; }

        public ITermbaseSearchAccess TermbaseSearchAccess { get; set; }
        public string TermbaseAPIName { get; set; }

        /// <summary>
        /// Because SearchPosStruct is a struct, calling SetTerm on StartingPosNext or
        /// StartingPosPrev changes only the returned copy. Build the struct, then assign it to the
        /// property.
        /// </summary>
        public SearchPosStruct StartingPosNext { get; set; }
        public SearchPosStruct StartingPosPrev { get; set; }
        #endregion

    }

    public class MultiTermSearchParams : IMultiTermSearchParams
    {
        #region Constructor

        public MultiTermSearchParams()
        {
        }

        /// <summary>
        /// Copies every query setting from the given parameters; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public MultiTermSearchParams(IMultiTermSearchParams multiTermSearchParams)
        {
            SearchExpr = multiTermSearchParams.SearchExpr;
            MaxHits = multiTermSearchParams.MaxHits;
            SearchType = multiTermSearchParams.SearchType;
            IndexMatch = multiTermSearchParams.IndexMatch;
            TargetRequired = multiTermSearchParams.TargetRequired;
            IsFromOnline = multiTermSearchParams.IsFromOnline;
            IgnoreFilter = multiTermSearchParams.IgnoreFilter;
        }

        #endregion

        #region Get/Set
        public string SearchExpr { get; set; }
        public int MaxHits { get; set; }
        public MultiSearchType SearchType { get; set; }
        public IndexMatchingType IndexMatch { get; set; }
        public bool TargetRequired { get; set; }

public bool IsFromOnline { get; set; }
public bool IgnoreFilter { get; set; }
    #endregion
    }

    public class HitTerm : IHitTerm, IComparable
    {
        #region Get/Set

        public string TermbaseName { get; set; }
        public string Index { get; set; }
        public string IndexLocale { get; set; }
public string Term { get; set; }

        public int TermId { get; set; }

        public int EntryId { get; set; }

        public int Score { get; set; }
        #endregion
        
        #region Comparable

        int IComparable.CompareTo(object obj)
        {
            // Sort hits on Score in decsending order
            var comp = (HitTerm)obj;
            // When both hits have no score, hits sort by the invariant-culture sort key of Term;
            // otherwise by higher Score first, e.g. scores 90 and 70 give 70 - 90 = -20, placing
            // 90 first.
            if (Score == 0 && comp.Score == 0)
            {
                System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                var keypair = cultureInfo.CompareInfo.GetSortKey(Term);
                var comppair = cultureInfo.CompareInfo.GetSortKey(comp.Term);
                return System.Globalization.SortKey.Compare(keypair, comppair);
            }
            return comp.Score - Score;
        }
        #endregion
    }
}
