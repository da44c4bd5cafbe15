using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Controls.Summary
{
	/// <summary>
	/// A titled group of name and value lines on a summary page.
	/// </summary>
	public class SummarySection
	{
		public SummarySection(string title, IList<DetailEntry> entries)
		{
			Title = title;
			Entries = entries;
		}

		public string Title { get; }

		public IList<DetailEntry> Entries { get; }
	}
}
