using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.Controls.Summary
{
	/// <summary>
	/// The sections a summary page shows, read from the wizard data when the page is built.
	/// </summary>
	public class SummaryViewModel : ViewModelBase
	{
		public SummaryViewModel(ISummaryData summaryData)
		{
			Sections = summaryData.SummarySections;
		}

		public IList<SummarySection> Sections { get; }
	}
}
