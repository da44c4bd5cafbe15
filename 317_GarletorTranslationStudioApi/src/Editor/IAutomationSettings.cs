using Garletor.Core.Settings;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Interface for updating the user's automation settings.
	/// </summary>
	public interface IAutomationSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
	{
		/// <summary>
		/// Gets or sets whether to automatically look up translation memory 
		/// </summary>
		bool AutoTmLookup { get; set; }

		/// <summary>
		/// Gets or sets whether to automatically apply translation 
		/// </summary>
		bool AutoTmApply { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically apply automated translation. 
        /// </summary>
        bool AutoApplyAutomatedTranslation { get; set; }

        /// <summary>
        /// Gets or sets whether to prefetch translations.
        /// </summary>
        bool PrefetchTranslations { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically turn off track changes when applying TM match
        /// </summary>
        bool TurnOffTrackChangeToApplyTm { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically confirm translation applied from 100% TM match
        /// </summary>
		bool AutoConfirmApplied100Match { get; set; }

	    /// <summary>
	    /// Gets or sets whether to automatically update the TM on segment's confirmation
	    /// </summary>
	    bool AutoTmUpdateOnSegmentConfirm { get; set; }

        /// <summary>
        /// Gets or sets whether to enable or disable the automatic verification of a segment on confirmation
        /// </summary>
        bool EnableVerificationOnSegmentConfirm { get; set; }
        
        /// <summary>
        /// Gets or sets whether to automatically copy source to target when TM doesn't have a match and no automated translation found 
        /// </summary>
        bool CopySourceOnNoMatch { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically apply the better match found on segments merge operation
        /// </summary>
        bool AutoApplyBetterMatchOnSegmentsMerge { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically look up machine translation on confirmed segments
        /// </summary>
        bool AutoMtLookupOnConfirmedSegments { get; set; }

        /// <summary>
        /// Gets or sets whether empty merged paragraphs are hidden
        /// </summary>
        bool HideEmptyMergedParagraphs { get; set; }

        /// <summary>
        /// Gets or sets the translation status of the segment after merge operation
        /// </summary>
        string MergedSegmentTranslationStatus { get; set; }
    }
}
