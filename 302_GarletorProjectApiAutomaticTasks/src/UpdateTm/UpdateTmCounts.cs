using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Simple class containing counts for number of segments added, updated,
    /// unchanged and not included
    /// </summary>
    internal class UpdateTmCounts
    {
        public UpdateTmCounts()
        {
            _added = new CountData();
            _updated = new CountData();
            _unchanged = new CountData();
            _errors = new CountData();
            _notIncluded = new CountData();
        }

        private readonly CountData _added;
        private readonly CountData _updated;
        private readonly CountData _unchanged;
        private readonly CountData _errors;
        private readonly CountData _notIncluded;

        /// <summary>
        /// Corresponds to num segments added to TM
        /// </summary>
        public CountData Added
        {
            get { return _added; }
        }
        /// <summary>
        /// Corresponds to num segments updated in TM
        /// </summary>
        public CountData Updated
        {
            get { return _updated; }
        }

        /// <summary>
        /// Corresponds to num segments left unchanged in TM
        /// </summary>
        public CountData Unchanged
        {
            get { return _unchanged; }
        }
        /// <summary>
        /// Segments whose TM import returned Action.Error.
        /// </summary>
        public CountData Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Segments with no import result, such as ones the update settings did not include.
        /// </summary>
        public CountData NotIncluded
        {
            get { return _notIncluded; }
        }
        /// <summary>
        /// Built fresh on every read as the sum of all five buckets, so it cannot drift from them.
        /// For example added 3, updated 2, unchanged 1, errors 0 and notIncluded 4 give 10.
        /// </summary>
        public CountData Total
        {
            get { return GetTotal(); }
        }

        private CountData GetTotal()
        {
            CountData total = new CountData();
            total.Increment(_added);
            total.Increment(_updated);
            total.Increment(_unchanged);
            total.Increment(_errors);
            total.Increment(_notIncluded);
            return total;
        }

        /// <summary>
        /// Each segment's word counts go into exactly one bucket. A unit whose translation was
        /// overwritten counts as updated, and any action not named here (such as a unit merged into one
        /// of the same source and translation) counts as unchanged.
        /// </summary>
        public void Increment(ImportResult importResult, WordCounts wordCounts)
        {
            //If the TM import-result is null, then the segment was not included in the update
            if (importResult == null)
            {
                NotIncluded.Increment(wordCounts);
                return;
            }

            switch (importResult.Action)
            {
                case Action.Add:
                    Added.Increment(wordCounts);
                    break;
                case Action.Overwrite:
                    Updated.Increment(wordCounts);
                    break;
                case Action.Error:
                    Errors.Increment(wordCounts);
                    break;
                default:
                    Unchanged.Increment(wordCounts);
                    break;
            }
        }


        /// <summary>
        /// Merges another tally bucket by bucket; a null argument is ignored.
        /// </summary>
        public void Increment(UpdateTmCounts counts)
        {
            if (counts == null)
            {
                return;
            }

            Added.Increment(counts.Added);
            Updated.Increment(counts.Updated);
            Unchanged.Increment(counts.Unchanged);
            Errors.Increment(counts.Errors);
            NotIncluded.Increment(counts.NotIncluded);
        }

        public void Clear()
        {
            Added.Reset();
            Updated.Reset();
            Unchanged.Reset();
            Errors.Reset();
            NotIncluded.Reset();
        }
    }

    internal class UpdateTmFileCounts : UpdateTmCounts
    {
        private string _filename;

        public UpdateTmFileCounts()
        {
        }

        /// <summary>
        /// Copy constructor: takes the filename and adds the source counts to the new, empty
        /// buckets.
        /// </summary>
        public UpdateTmFileCounts(UpdateTmFileCounts updateTmFilecounts)
        {
            this._filename = updateTmFilecounts.Filename;
            base.Increment(updateTmFilecounts);
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
    }
}
