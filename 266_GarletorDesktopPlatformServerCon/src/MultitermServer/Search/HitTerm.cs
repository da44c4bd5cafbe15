using System;
using System.Globalization;
using Garletor.Platform.Interfaces.MTSearch;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    /// <summary>
    /// Ordering of search hits: higher Score comes first.
    /// </summary>
    public class HitTerm : IHitTerm, IComparable
    {
        #region IComparable Members

        int IComparable.CompareTo(object a)
        {
            // Throws if the argument is not a HitTerm or is null.
            var ht = (HitTerm)a;

            // If both scores are 0, use the culture comparison (which is 0 because of the server not behaving correctly,
            // in which case we shouldn't sort on the term itself since that would break subsequent calls to the server)
            if(Score == 0 && ht.Score == 0)
            {
                var ci = CultureInfo.InvariantCulture;
                var sk1 = ci.CompareInfo.GetSortKey(Term);
                var sk2 = ci.CompareInfo.GetSortKey(ht.Term);
                var res1 = SortKey.Compare(sk1, sk2);
                return res1;
            }
            // Descending order. For this=90 and ht=70 the result is -20, so this sorts first.
            return ht.Score - Score;
        }

        #endregion

        #region IHitTerm Members

        public string TermbaseName { get; set; }

        public string Index { get; set; }

        public string IndexLocale { get; set; }

        public string Term { get; set; }

        public int TermId { get; set; }

        public int EntryId { get; set; }

        public int Score { get; set; }

        #endregion
    }
}
