/*
 * Holds one string item as its full text plus an ordered list of runs that can only grow. Callers
 * use it to tell whether cell formatting covers the whole string or only the runs before the first
 * run with properties of its own.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
	/*
	 * A representation of a full string item, the text plus a collection of runs (each with their own formatting).
	 */
	internal class StringItem
	{
		private readonly List<RichTextRun> _runs;

		public string Text { get; set; }

		public IEnumerable<RichTextRun> Runs => _runs;

		public StringItem()
		{
			_runs = new List<RichTextRun>();
		}

		public void AddRun(RichTextRun run)
		{
			_runs.Add(run);
		}

		/// <summary>
		/// Returns the type's default value when no run has been added yet.
		/// </summary>
		public RichTextRun LastRun()
		{
			return _runs.LastOrDefault();
		}

		/// <summary>
		/// True only when Text was set and no run was ever added.
		/// </summary>
		public bool ContainsSingleTextOnly()
		{
			return Text != null && ContainsNoRuns();
		}

		/// <summary>
		/// An item with no runs counts as fully cell formatted.
		/// </summary>
		public bool IsCellFormattingAppliedEntirely()
		{
			return ContainsNoRuns() || ContainsOnlyRunsWithoutProperties();
		}

		/// <summary>
		/// Lazily yields the leading runs up to the first run with properties. For runs [plain,
		/// plain, bold, plain] this gives the two plain runs, and the split below gives bold and
		/// the last plain.
		/// </summary>
		public IEnumerable<RichTextRun> GetRunsWithCellFormattingApplied()
		{
			return _runs.TakeWhile(r => !r.HasProperties);
		}

		public IEnumerable<RichTextRun> GetRunsWithCellFormattingNotApplied()
		{
			return _runs.SkipWhile(r => !r.HasProperties);
		}

		private bool ContainsOnlyRunsWithoutProperties()
		{
			return _runs.TrueForAll(r => !r.HasProperties);
		}

		private bool ContainsNoRuns()
		{
			return !_runs.Any();
		}

	}
}
