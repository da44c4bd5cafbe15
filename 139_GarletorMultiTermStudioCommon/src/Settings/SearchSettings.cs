/*
 * Holds the search options: the maximum number of hits and whether indexes are matched.
 */
namespace Garletor.MultiTerm.Studio.Common.Settings
{
    public class SearchSettings : Interfaces.ISearchSettings
    {
        public SearchSettings()
        {
        }

        /// <summary>
        /// Defaults to 0; the setter stores any int, including negative values, without a range
        /// check.
        /// </summary>
        private int _MaximumHits;
        public int MaximumHits
        {
            get
            {
                return _MaximumHits;
            }

            set
            {
                _MaximumHits = value;
            }
        }

        private bool _MatchIndexes;
        public bool MatchIndexes
        {
            get
            {
                return _MatchIndexes;
            }

            set
            {
                _MatchIndexes = value;
            }
        }     
    }
}
