using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to global editor preferences for different features.
	/// </summary>
	public interface IEditorPreferences
	{
		/// <summary>
		/// Whether MideLix has a saved editing session.
		/// </summary>
		bool HasSavedEditingSession { get; }

		/// <summary>
		/// Gets or sets the string representation of the last editing session, to facilitate restoring open documents.
		/// </summary>
		string LastEditingSession { get; set; }

		/// <summary>
		/// Specifies options for manage unsaved documents.
		/// </summary>
		RestoreEditingSessionAction RestoreEditingSessionAction { get; set; }

		/// <summary>
		/// Configures how certain actions automatically propagate target text from the Translation Memory (TM).
		/// </summary>
		IAutopropagateSettings AutopropagateUserSettings { get; }

		/// <summary>
		/// Configures which results are shown in the Concordance Search window.
		/// </summary>
		IConcordanceSearchWindowPreferences ConcordanceSearchWindowPreferences { get; }

        /// <summary>
		/// Configures the Translation Memory window.
		/// </summary>
		ITranslationMemoryWindowSettings TranslationMemoryWindowSettings { get; }

        /// <summary>
        /// Configures the editor.
        /// </summary>
        ITranslatableDocumentEditorSettings TranslatableDocumentEditorSettings { get; }

        /// <summary>
		/// Configures the subsegment match window.
		/// </summary>
		ISubsegmentMatchesWindowSettings SubsegmentMatchesWindowSettings { get; }

		/// <summary>
		/// Configures the editor display area for different features.
		/// </summary>
		IDisplaySettings EditorDisplaySettings { get; }

        /// <summary>
		/// Configures language fonts settings.
		/// </summary>
		ILanguageFontSettings LanguageFontSettings { get; }

        /// <summary>
		/// Configures the automation behavior on the Editor.
		/// </summary>
        IAutomationSettings AutomationUserSettings { get; }

        /// <summary>
        /// Configures the behavior of termbase hit lists on the Editor.
        /// </summary>
        IHitListSettings HitListSettings { get; }

        /// <summary>
        /// Configures the behavior of the Track Changes tool on the Editor.
        /// </summary>
        ITrackChangesSettings TrackChangesUserSettings { get; }

        /// <summary>
		/// AC Preferences - Predictions and Translations
		/// </summary>
        IImeIntellisenseBehaviorConfiguration ImeIntellisenseBehaviorConfiguration { get; }

        /// <summary>
		/// AC Preferences - Scroll with target text
		/// </summary>
		bool AutoScrollSource { get; set; }

        /// <summary>
        /// Tag protection preference
        /// </summary>
        bool EnableTagProtection { get; set; }
    }
 }
