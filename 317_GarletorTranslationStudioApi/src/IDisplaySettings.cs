/*
 * Declares the editor's display settings. These are three sets of edit-control display settings,
 * and status column colours for each translation origin. There are also background and text
 * colours for each match status and for rejected versions, and font sizes looked up by
 * EditControlType. SetAllDefaults is declared alongside them to restore the defaults.
 */
using System.Drawing;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.Api
{
	public interface IDisplaySettings
	{
		EditControlDisplaySettings StandardEditControlDisplaySettings { get; }
		EditControlDisplaySettings EditorEditControlDisplaySettings { get; }
		EditControlDisplaySettings TmResultsEditControlDisplaySettings { get; }

		void SetAllDefaults();

		/// <summary>
		/// One colour for each translation origin that the status column can show, with Unknown as
		/// the fallback.
		/// </summary>
		Color StatusColumnInteractiveOrigin { get; set; }
		Color StatusColumnAutoPropagateOrigin { get; set; }
		Color StatusColumnContextOrigin { get; set; }
		Color StatusColumnMachineOrigin { get; set; }
		Color StatusColumnTMOrigin { get; set; }
		Color StatusColumnSourceOrigin { get; set; }
		Color StatusColumnAutomatedAlignedOrigin { get; set; }
		Color StatusColumnUnknownOrigin { get; set; }

		/// <summary>
		/// Each status group has two background colours, BG1 and BG2, and one text colour.
		/// </summary>
		Color TranslationStatusAutoPropogateBG1 { get; set; }
		Color TranslationStatusAutoPropogateBG2 { get; set; }
		Color TranslationStatusAutoPropogateText { get; set; }

		Color TranslationStatusContextBG1 { get; set; }
		Color TranslationStatusContextBG2 { get; set; }
		Color TranslationStatusContextText { get; set; }

		Color TranslationStatusFuzzyBG1 { get; set; }
		Color TranslationStatusFuzzyBG2 { get; set; }
		Color TranslationStatusFuzzyText { get; set; }

		Color TranslationStatusMachineBG1 { get; set; }
		Color TranslationStatusMachineBG2 { get; set; }
		Color TranslationStatusMachineText { get; set; }

		Color TranslationStatusPerfectBG1 { get; set; }
		Color TranslationStatusPerfectBG2 { get; set; }
		Color TranslationStatusPerfectText { get; set; }

		Color FromRejectedVersionBG1 { get; set; }
		Color FromRejectedVersionBG2 { get; set; }
		Color FromRejectedVersionText { get; set; }

		/// <summary>
		/// EditControlType aliases share values; for example, TranslationResultsSource equals
		/// TMResultsSource. So both names always read and write the same font size setting here.
		/// </summary>
		EditControlFontSizeSettings GetFontSizeSettings(EditControlType editControlType);

		void SetFontSizeSettings(EditControlType editControlType, EditControlFontSizeSettings value);
	}
}
