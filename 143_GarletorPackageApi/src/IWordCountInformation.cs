/*
 * Word count statistics for a target item: repetitions, context and 100% matches, fuzzy counts per
 * band, untranslated, confirmed and total words.
 */
namespace Garletor.PackageApi
{
    public interface IWordCountInformation
    {
        int Repetitions
        {
            get;
            set;
        }

        int MatchesContextTm
        {
            get;
            set;
        }

        int Matches100
        {
            get;
            set;
        }

        int[] MatchesFuzzy
        {
            get;
        }

        int[] LowerMatchPercentage
        {
            get;
        }

        /// <summary>
        /// The fuzzy counts and band lower bounds are read-only arrays, changed only through these
        /// two methods.
        /// </summary>
        void SetFuzzyWordCount(int index, int Wordcount);
        void SetBands(int[] LowerPercentage);

        int Untranslated
        {
            get;
            set;
        }

        int Confirmed
        {
            get;
            set;
        }

        int Total
        {
            get;
            set;
        }
    }
}
