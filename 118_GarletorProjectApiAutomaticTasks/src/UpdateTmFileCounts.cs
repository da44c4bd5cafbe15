using Garletor.ProjectApi.Reporting;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// These are per-file counts, carrying a filename alongside the counters inherited from
    /// UpdateTmCounts.
    /// </summary>
    internal class UpdateTmFileCounts : UpdateTmCounts
    {
        private string _filename;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateTmFileCounts"/> class.
        /// </summary>
        public UpdateTmFileCounts()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateTmFileCounts"/> class.
        /// </summary>
        /// <param name="updateTmFilecounts">The update TM filecounts.</param>
        public UpdateTmFileCounts( UpdateTmFileCounts updateTmFilecounts )
        {
            // The copy constructor takes over the filename and adds the source's counts through
            // Increment, so the new instance starts from the source totals.
            _filename = updateTmFilecounts.Filename;
            this.Increment( updateTmFilecounts );
        }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename
        {
            get
            {
                return ( _filename );
            }
            set
            {
                _filename = value;
            }
        }
    }
}
