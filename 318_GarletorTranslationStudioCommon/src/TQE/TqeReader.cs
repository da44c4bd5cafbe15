/*
 * Reads TQE records from a data source by probing indexed metadata keys, starting at 1, until an
 * index has none of the five values. It can also follow the source's GetPrevious chain.
 * ReadCurrentTqes reads only the given source. ReadPreviousTqes starts at that source's previous
 * one and walks every earlier source, appending older records after newer ones, so the list runs
 * from newest source to oldest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Common.TQE
{
    internal class TqeReader : ITqeReader
    {
        // <index> denotes the precedence of the metadata contained in it.
        // I.e. key "tqe-score-1" is the first instance of a score followed by "tqe-score-2"
        // which would be an older score. This way we allow a multiple number of TQEs without
        // caring about how much and what these evaluations would be.
        internal const string KeySystemTemplate = "tqe-system-{0}";
        /// <summary>
        /// {0} takes the 1-based index, e.g. "tqe-score-2" is the second score.
        /// </summary>
        internal const string KeyScoreTemplate = "tqe-score-{0}";
        internal const string KeyModelTemplate = "tqe-model-{0}";
        internal const string KeyDescriptionTemplate = "tqe-description-{0}";
        internal const string KeyTimestampTemplate = "tqe-evaluated-at-{0}";

        private readonly ILogger<TqeReader> _log;

        public TqeReader(ILogger<TqeReader> log)
        {
            _log = log;
        }

        public IList<Tqe> ReadCurrentTqes(ITqeDataSource tqeStore)
        {
            return ReadTqeData(tqeStore, false);
        }

        public IList<Tqe> ReadPreviousTqes(ITqeDataSource tqeStore)
        {
            return ReadTqeData(tqeStore.GetPrevious(), true);
        }

        private IList<Tqe> ReadTqeData(ITqeDataSource tqeDataSource, bool recursive)
        {
            var tqes = new List<Tqe>();

            // A null source yields an empty list, which is the result when a source has no
            // previous one.
            if (tqeDataSource == null)
            {
                return tqes;
            }

            var index = 1;

            try
            {
                while (true)
                {
                    var system = tqeDataSource.GetData(string.Format(KeySystemTemplate, index));
                    var score = tqeDataSource.GetData(string.Format(KeyScoreTemplate, index));
                    var model = tqeDataSource.GetData(string.Format(KeyModelTemplate, index));
                    var description = tqeDataSource.GetData(string.Format(KeyDescriptionTemplate, index));
                    var timestamp = tqeDataSource.GetData(string.Format(KeyTimestampTemplate, index));

                    // Reading stops only when all five values are empty or whitespace; an index
                    // with any one value yields a record. A fully empty index also hides every
                    // higher index, e.g. data at 1 and 3 but not 2 returns only record 1.
                    if (string.IsNullOrWhiteSpace(system) &&
                        string.IsNullOrWhiteSpace(score) &&
                        string.IsNullOrWhiteSpace(model) &&
                        string.IsNullOrWhiteSpace(description) &&
                        string.IsNullOrWhiteSpace(timestamp))
                    {
                        // No more TQEs (or there never was)
                        break;
                    }

                    // A missing or unparsable score stays 0 and a bad timestamp stays
                    // DateTime.MinValue. A timestamp without an offset is read as UTC.
                    int.TryParse(score, out var _score);
                    DateTime.TryParse(timestamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var _timestamp);

                    var tqe = new Tqe
                    {
                        System = system,
                        Score = _score,
                        Model = model,
                        Description = description,
                        Timestamp = _timestamp
                    };

                    tqes.Add(tqe);

                    index++;
                }
            }
            catch (Exception e)
            {
                // An exception from the source ends this source's loop but keeps the records
                // already added, and the previous chain is still followed below.
                _log.LogError(e, "Error reading TQE data");
            }

            // The previous source is used only when recursive is set; its records go after this
            // source's.
            var previousTqeDataSource = tqeDataSource.GetPrevious();
            if (recursive && previousTqeDataSource != null)
            {
                tqes.AddRange(ReadTqeData(previousTqeDataSource, true));
            }

            return tqes;
        }
    }
}
