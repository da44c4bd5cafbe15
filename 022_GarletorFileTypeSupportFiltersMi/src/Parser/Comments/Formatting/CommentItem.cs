/*
 * Collects the text runs of one comment in the order they are added, along with a flag marking the
 * comment as a fallback for a threaded comment.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting
{
    internal class CommentItem
    {
        private readonly List<CommentTextRun> _runs;

        public bool IsFallbackForThreadedComment { get; set; }

        public IEnumerable<CommentTextRun> Runs => _runs;

        public CommentItem()
        {
            _runs = new List<CommentTextRun>();
        }

        public void AddRun(CommentTextRun run)
        {
            _runs.Add(run);
        }

        /// <summary>
        /// Returns null when no run has been added yet, since LastOrDefault does so on an empty
        /// list.
        /// </summary>
        public CommentTextRun LastRun()
        {
            return _runs.LastOrDefault();
        }
    }
}
