/*
 * Holds the word counts of one target document as XML. Single counts are int attributes, and the
 * fuzzy bands are two int lists written as child elements. A new instance has every count at zero
 * and both lists empty. Nothing here computes a count or checks that the counts add up to Total;
 * the code that fills the object is responsible for that.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// The word counts of a target document: repetitions, context and exact matches, the fuzzy
    /// bands (with the lowest match value of each), untranslated, confirmed and total words.
    /// </summary>
    public class WordCountInformation
    {
        [XmlAttribute]
        public int Repetitions
        {
            get { return _repetitions; }
            set { _repetitions = value; }
        }

        [XmlAttribute]
        public int MatchesContextTm
        {
            get { return _matchesContextTm; }
            set { _matchesContextTm = value; }
        }

        [XmlAttribute]
        public int Matches100
        {
            get { return _matches100; }
            set { _matches100 = value; }
        }

        /// <summary>
        /// Written as a MatchesFuzzy element with one "Words" child per band, each holding the
        /// words in that band.
        /// </summary>
        [XmlArrayItem(ElementName = "Words")]
        public List<int> MatchesFuzzy
        {
            get { return _matchesFuzzy; }
            set { _matchesFuzzy = value; }
        }

        /// <summary>
        /// Written as a "Percentage" child per band, holding the lowest match value of that band.
        /// The class does not tie these entries to MatchesFuzzy by index or length, so the code
        /// that fills both lists has to keep them aligned.
        /// </summary>
        [XmlArrayItem(ElementName = "Percentage")]
        public List<int> LowerMatchPercentage
        {
            get { return _lowerMatchPercentage; }
            set { _lowerMatchPercentage = value; }
        }

        [XmlAttribute]
        public int Untranslated
        {
            get { return _untranslated; }
            set { _untranslated = value; }
        }

        [XmlAttribute]
        public int Confirmed
        {
            get { return _confirmed; }
            set { _confirmed = value; }
        }

        [XmlAttribute]
        public int Total
        {
            get { return _total; }
            set { _total = value; }
        }

        #region private fields

        /// <summary>
        /// Every count defaults to zero, so an attribute that is missing on read leaves that count
        /// at zero.
        /// </summary>
        private int _repetitions;
        private int _matchesContextTm;
        private int _matches100;
        private List<int> _matchesFuzzy = new List<int>();
        private List<int> _lowerMatchPercentage = new List<int>();
        private int _untranslated;
        private int _confirmed;
        private int _total;

        #endregion
    }
}
