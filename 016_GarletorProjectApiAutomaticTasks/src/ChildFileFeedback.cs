using System.Collections.Generic;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    /// <summary>
    /// The feedback message for a single file.
    /// </summary>
    public class ChildFileFeedback
    {
        private string _filename;
        private ICountData _total; // total text details
        private List<SegmentFeedbacks> _segmentFeedbacks;	// feedback for each segment
        private string _penalty;
        private bool _pass;

        /// <summary>
        /// Initializes a new instance of the ChildFileFeedback class.
        /// </summary>
        public ChildFileFeedback()
        {
            // Defaults give a usable empty feedback: no name, zero counts, no segment notes and no
            // penalty, so readers need not check for null unless a setter later assigns null.
            _filename = string.Empty;
            _total = new CountData();
            _segmentFeedbacks = new List<SegmentFeedbacks>();
            _penalty = string.Empty;
            // A file counts as passed until something sets this to false, so a file with no
            // segment feedback stays passed.
            _pass = true;
        }

        /// <summary>
        /// The name of the file.
        /// </summary>
        public string Filename { get { return _filename; } set { _filename = value; } }

        /// <summary>
        /// The total details pertaining to a file.
        /// </summary>
        public virtual ICountData Total { get { return _total; } set { _total = value; } }

        /// <summary>
        /// The <see cref="SegmentFeedbacks">feedback</see> for each segment.
        /// </summary>
        public virtual List<SegmentFeedbacks> SegmentFeedbacks { get { return _segmentFeedbacks; } set { _segmentFeedbacks = value; } }

        /// <summary>
        /// The impact attribute to a failed check detail.
        /// </summary>
        public string Penalty { get { return _penalty; } set { _penalty = value; } }

        /// <summary>
        /// A flag indicating whether the quality assessment passed or not.
        /// </summary>
        public bool Pass { get { return _pass; } set { _pass = value; } }
    }
}
