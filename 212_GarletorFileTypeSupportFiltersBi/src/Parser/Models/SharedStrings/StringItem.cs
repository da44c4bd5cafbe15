using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings
{
    /// <summary>
    /// Type wrapper for rich text runs list.
    /// </summary>
    internal class StringItem : ICloneable
    {
        private List<RichTextRun> _runs;

        /// <summary>
        /// Gets or sets the plain text describing this rich text run.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets a list of contained rich text runs.
        /// </summary>
        public IEnumerable<RichTextRun> Runs => _runs;

        /// <summary>
        /// Text may stay null; runs are only added afterwards through AddRun.
        /// </summary>
        public StringItem(string text = null)
        {
            _runs = new List<RichTextRun>();

            Text = text;
        }

        /// <summary>
        /// Adds a new rich text run to the item.
        /// </summary>
        /// <param name="run">A rich text run.</param>
        public void AddRun(RichTextRun run)
        {
            _runs.Add(run);
        }

        /// <summary>
        /// Returns the last rich text run, or null if the item contains none.
        /// </summary>
        /// <returns>The last rich text run.</returns>
        public RichTextRun LastRun()
        {
            return _runs.LastOrDefault();
        }

        public virtual object Clone()
        {
            var c = (StringItem) MemberwiseClone();
            // Runs are cloned one by one so the copy never shares the run list or its run objects
            // with the original; MemberwiseClone alone would leave both items on the same list.
            c._runs = new List<RichTextRun>(_runs.Select(r => (RichTextRun) r.Clone()));
            return c;
        }
    }
}
