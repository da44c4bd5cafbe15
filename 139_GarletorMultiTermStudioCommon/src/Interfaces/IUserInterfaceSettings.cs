/*
 * Lists the user interface settings as read-write properties. Most are boolean switches for the
 * hit list, the hit summary, viewer splitting and term adding, plus the interface language, a
 * layout list and split sizes stored as doubles.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	// We need to make this public so that extensions can add/remove properties to the settings
	public interface IUserInterfaceSettings
	{
		bool DisplayHitStatus { get; set; }
		bool EditTermAfterAdd { get; set; }
		bool EditTermAfterLookup { get; set; }
		bool EnableAutomaticTermAdding { get; set; }
		bool HitListSplitV { get; set; }
		string Language { get; set; }
		/// <summary>
		/// Layout is a list of strings, so it can hold several entries, and setting the property
		/// replaces the whole list reference.
		/// </summary>
		List<string> Layout { get; set; }
		double LeftSplitWidth { get; set; }
		double RightSplitHeight { get; set; }
		bool SearchOrderLikeFirst { get; set; }
		bool ShowAttachments { get; set; }
		bool ShowHitList { get; set; }
		bool ShowHitListLeft { get; set; }
		bool ShowHitListRight { get; set; }
		bool ShowHitListTop { get; set; }
		bool ShowHitSummary { get; set; }
		bool ShowHitSummaryPercentageUsed { get; set; }
		bool ShowHitSummarySearchOrder { get; set; }
		bool StripMarkupOnPaste { get; set; }
		bool TerminologySearchDisplayTerminologyInformation { get; set; }
		bool TerminologySearchCaseSensitiveComparison { get; set; }
		bool ViewerSplitH { get; set; }
		bool ViewerSplitV { get; set; }
	}
}
