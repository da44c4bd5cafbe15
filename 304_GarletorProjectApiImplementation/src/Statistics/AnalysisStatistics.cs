/*
 * Exposes the analysis counts held in a project file's XML element as count objects that read and
 * write that element, pairing each fuzzy band of the project with the XML fuzzy entry at the same
 * position. The constructor pads the XML's fuzzy list so every band has an entry. Category getters
 * create any missing XML element on first read, so a caller's increments land in the XML. Reset
 * zeroes the counts and clears both statuses, while UpdateAll and UpdateWordCountOnly mark them
 * complete and stamp the current UTC time.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The analysis counts of a file or language direction, kept in the project file: one count
    /// for each match category and one for each fuzzy band of the project.
    /// </summary>
    public class AnalysisStatistics : IAnalysisStatistics
    {
        private readonly Xml.AnalysisStatistics _xml;
        private readonly IAnalysisBand[] _bands;

        internal AnalysisStatistics(Xml.AnalysisStatistics xml, IAnalysisBand[] bands)
        {
            _xml = xml ?? new Xml.AnalysisStatistics();
            _bands = bands ?? new IAnalysisBand[0];
            // Pads the XML's fuzzy list to the band count so Fuzzy can index it by band position;
            // e.g. three bands and one stored entry gives two new empty entries. Entries beyond
            // the band count stay in the XML but are never exposed.
            while (_xml.Fuzzy.Count < _bands.Length)
            {
                _xml.Fuzzy.Add(new Xml.CountData());
            }
        }

        internal Xml.AnalysisStatistics XmlAnalysisStatistics
        {
            get { return _xml; }
        }

        public ICountData Perfect { get { return Get(_xml.Perfect, x => _xml.Perfect = x); } }

        public ICountData InContextExact { get { return Get(_xml.InContextExact, x => _xml.InContextExact = x); } }

        public ICountData Exact { get { return Get(_xml.Exact, x => _xml.Exact = x); } }

        public ICountData Locked { get { return Get(_xml.Locked, x => _xml.Locked = x); } }

        public ICountData New { get { return Get(_xml.New, x => _xml.New = x); } }

        public ICountData Repetitions { get { return Get(_xml.Repetitions, x => _xml.Repetitions = x); } }

        public ICountData Total { get { return Get(_xml.Total, x => _xml.Total = x); } }

        public IFuzzyCountData[] Fuzzy
        {
            // Builds new wrappers on each read; band i is paired with XML entry i, which the
            // constructor made sure exists.
            get { return _bands.Select((band, i) => (IFuzzyCountData)new FuzzyCountData(band, _xml.Fuzzy[i])).ToArray(); }
        }

        public ValueStatus AnalysisStatus
        {
            get { return StatisticsConvert.ToValueStatus(_xml.AnalysisStatus); }
        }

        public ValueStatus WordCountStatus
        {
            get { return StatisticsConvert.ToValueStatus(_xml.WordCountStatus); }
        }

        public void Reset()
        {
            foreach (ICountData countData in new[] { Perfect, InContextExact, Exact, Locked, New, Repetitions, Total }.Concat(Fuzzy))
            {
                countData.Reset();
            }
            // Timestamps are left as they were; only the counts and statuses are cleared.
            _xml.AnalysisStatus = Xml.ValueStatus.None;
            _xml.WordCountStatus = Xml.ValueStatus.None;
        }

        public void UpdateAll()
        {
            // The analysis status is set here and the word count status and its timestamp through
            // UpdateWordCountOnly, so both are complete after this call.
            _xml.AnalysisStatus = Xml.ValueStatus.Complete;
            UpdateWordCountOnly();
            _xml.AnalysisFileTimeStamp = System.DateTime.UtcNow;
            _xml.AnalysisFileTimeStampSpecified = true;
        }

        public void UpdateWordCountOnly()
        {
            _xml.WordCountStatus = Xml.ValueStatus.Complete;
            _xml.WordCountFileTimeStamp = System.DateTime.UtcNow;
            _xml.WordCountFileTimeStampSpecified = true;
        }

        private static ICountData Get(Xml.CountData xml, System.Action<Xml.CountData> set)
        {
            if (xml == null)
            {
                xml = new Xml.CountData();
                set(xml);
            }
            return new CountData(xml);
        }
    }
}
