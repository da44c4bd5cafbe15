using System.Collections.Generic;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// The word counts of a translation; a fuzzy band's words sit at the index of its lowest
    /// match value in <see cref="LowerMatchPercentage"/>.
    /// </summary>
    public class WordCountInformation : IWordCountInformation
    {
        private readonly Xml.WordCountInformation _xml;

        internal WordCountInformation(Xml.WordCountInformation wordCountInformationXml)
        {
            _xml = wordCountInformationXml;
        }

        public int Repetitions
        {
            get { return _xml.Repetitions; }
            set { _xml.Repetitions = value; }
        }

        public int MatchesContextTm
        {
            get { return _xml.MatchesContextTm; }
            set { _xml.MatchesContextTm = value; }
        }

        public int Matches100
        {
            get { return _xml.Matches100; }
            set { _xml.Matches100 = value; }
        }

        public int[] MatchesFuzzy
        {
            get { return _xml.MatchesFuzzy.ToArray(); }
        }

        public int[] LowerMatchPercentage
        {
            get { return _xml.LowerMatchPercentage.ToArray(); }
        }

        /// <summary>
        /// Sets the words of the band at the index; the bands grow to take it.
        /// </summary>
        public void SetFuzzyWordCount(int index, int Wordcount)
        {
            while (_xml.MatchesFuzzy.Count <= index)
            {
                _xml.MatchesFuzzy.Add(0);
            }
            _xml.MatchesFuzzy[index] = Wordcount;
        }

        /// <summary>
        /// Sets the fuzzy bands by their lowest match values; bands are added or dropped to match.
        /// </summary>
        public void SetBands(int[] LowerPercentage)
        {
            _xml.LowerMatchPercentage = new List<int>(LowerPercentage);
            while (_xml.MatchesFuzzy.Count < LowerPercentage.Length)
            {
                _xml.MatchesFuzzy.Add(0);
            }
            if (_xml.MatchesFuzzy.Count > LowerPercentage.Length)
            {
                _xml.MatchesFuzzy.RemoveRange(LowerPercentage.Length, _xml.MatchesFuzzy.Count - LowerPercentage.Length);
            }
        }

        public int Untranslated
        {
            get { return _xml.Untranslated; }
            set { _xml.Untranslated = value; }
        }

        public int Confirmed
        {
            get { return _xml.Confirmed; }
            set { _xml.Confirmed = value; }
        }

        public int Total
        {
            get { return _xml.Total; }
            set { _xml.Total = value; }
        }
    }
}
