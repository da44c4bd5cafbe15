/*
 * Maps confirmation levels to XLIFF translation states when saving. The mapping comes from status
 * settings read from a settings bundle under the same group name that parsing uses.
 * InitializeSettings must run before GetMappedXliffState.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Encapsulates any objects / methods which should be shared between the consumers
	/// used during the saving process
	/// </summary>
	internal class WriterSettingsContext : IWriterSettingsContext
	{
		private readonly Settings.SegmentStatusMappingSettings _segmentStatusMappingSettings;

		#region Constructors

		public WriterSettingsContext()
		{
			_segmentStatusMappingSettings = new Settings.SegmentStatusMappingSettings();
		}

		#endregion

		#region IWriterSettingsContext implementation

		public void InitializeSettings(Core.Settings.ISettingsBundle settingsBundle)
		{
			_segmentStatusMappingSettings.PopulateFromSettingsBundle(
				settingsBundle, "XLIFF 2.0 v 1.0.0.0");
		}

		public Localization.Xliff.OM.Core.TranslationState GetMappedXliffState(Core.Globalization.ConfirmationLevel confirmationLevel)
		{
			Localization.Xliff.OM.Core.TranslationState translationState =
				_segmentStatusMappingSettings.SavingStatusMapping[confirmationLevel];
			// A state mapped to ReviewRejectedChanges is written as NeedsReview; every other
			// mapped state passes through unchanged.
			if(translationState == Localization.Xliff.OM.Core.TranslationState.ReviewRejectedChanges)
			{
				return Localization.Xliff.OM.Core.TranslationState.NeedsReview;
			}
			return translationState;
		}

		#endregion

	}
}
