using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Controls.Summary
{
	/// <summary>
	/// Wizard data that a summary page shows: its sections, built from the data as it stands.
	/// </summary>
	public interface ISummaryData
	{
		IList<SummarySection> SummarySections { get; }
	}
}
