/*
 * Holds the segment status mapping and whitespace settings used while parsing, and answers lookups
 * against them. InitializeSettings loads both settings from a settings bundle. It must run before
 * the lookups, or the lookups read freshly constructed settings objects.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates any objects / methods which should be shared between the consumers
	/// used during the parsing process
	/// </summary>
	internal class ParserSettingsContext : IParserSettingsContext
	{
		private readonly SegmentStatusMappingSettings _segmentStatusMappingSettings;

		private readonly WhitespaceSettings _whitespaceSettings;
		#region Constructors

		public ParserSettingsContext()
		{
			_segmentStatusMappingSettings = new SegmentStatusMappingSettings();
			_whitespaceSettings = new WhitespaceSettings();
		}

		#endregion

		#region IParserSettingsContext implementation

		public void InitializeSettings(Core.Settings.ISettingsBundle settingsBundle)
		{
			// Both settings are read from the bundle under the same group name string.
			_segmentStatusMappingSettings.PopulateFromSettingsBundle(
				settingsBundle, "XLIFF 2.0 v 1.0.0.0");
			_whitespaceSettings.PopulateFromSettingsBundle(
				settingsBundle, "XLIFF 2.0 v 1.0.0.0");
		}

		public ConfirmationLevel GetMappedStudioState(Localization.Xliff.OM.Core.TranslationState translationState)
		{
			// Translates an XLIFF translation state into a confirmation level through the opening
			// mapping.
			return _segmentStatusMappingSettings.OpeningStatusMapping[translationState];
		}

		public bool ShouldConfirmationLevelBeLocked(ConfirmationLevel confirmationLevel)
		{
			// A confirmation level is locked exactly when it appears in the StatusLocking
			// collection.
			return _segmentStatusMappingSettings.StatusLocking.Contains(confirmationLevel);
		}

		public WhitespaceHandling GetWhitespaceHandling()
		{
			return _whitespaceSettings.Whitespace;
		}

		#endregion
	}
}
