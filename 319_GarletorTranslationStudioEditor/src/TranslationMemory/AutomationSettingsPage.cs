/*
 * Backs the automation settings page. GetControl builds the view once, filled from the user's
 * automation settings, and later calls return the same view. Edits stay in the view until Save
 * copies them back into those settings. ResetToDefaults only refills the view, and Dispose drops
 * it so that the next GetControl builds a fresh one from the user's values.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The automation settings page: the user's automation settings (look-up, apply, update and confirm of matches,
	/// merged segments) shown and edited in <see cref="AutomationSettingsPageView"/> (WPF).
	/// </summary>
	internal class AutomationSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;

		// The view is a WPF control, held as an object so that the page loads where WPF does not (Mono).
		private object _view;

		public AutomationSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			if (_view == null)
			{
				_view = CreateView(_editorPreferences.AutomationUserSettings);
			}
			return _view;
		}

		/// <summary>
		/// Shows the values of a new AutomationSettings instance rather than the user's, and the
		/// user's settings change only if Save follows. With no view built yet there is nothing to
		/// reset.
		/// </summary>
		public override void ResetToDefaults()
		{
			if (_view != null)
			{
				ShowSettings((AutomationSettingsPageView)_view, new AutomationSettings());
			}
		}

		/// <summary>
		/// Does nothing when the page was never shown, so the user's settings are left as they
		/// were.
		/// </summary>
		public override void Save()
		{
			if (_view != null)
			{
				SaveSettings((AutomationSettingsPageView)_view, _editorPreferences.AutomationUserSettings);
			}
		}

		/// <summary>
		/// Edits not saved before this are lost, since the next GetControl reads the user's
		/// settings again.
		/// </summary>
		public override void Dispose()
		{
			_view = null;
		}

		private static object CreateView(IAutomationSettings settings)
		{
			var view = new AutomationSettingsPageView();
			ShowSettings(view, settings);
			return view;
		}

		/// <summary>
		/// ShowSettings and SaveSettings copy the same thirteen values in opposite directions, so a
		/// setting added to one must be added to the other. Two view names differ from the
		/// settings' names: ApplyBetterMatchAfterMergingSegments is
		/// AutoApplyBetterMatchOnSegmentsMerge, and HideEmptyMergedSegments is
		/// HideEmptyMergedParagraphs.
		/// </summary>
		private static void ShowSettings(AutomationSettingsPageView view, IAutomationSettings settings)
		{
			view.AutoTmLookup = settings.AutoTmLookup;
			view.AutoTmApply = settings.AutoTmApply;
			view.AutoApplyAutomatedTranslation = settings.AutoApplyAutomatedTranslation;
			view.TurnOffTrackChangeToApplyTm = settings.TurnOffTrackChangeToApplyTm;
			view.CopySourceOnNoMatch = settings.CopySourceOnNoMatch;
			view.AutoConfirmApplied100Match = settings.AutoConfirmApplied100Match;
			view.AutoTmUpdateOnSegmentConfirm = settings.AutoTmUpdateOnSegmentConfirm;
			view.EnableVerificationOnSegmentConfirm = settings.EnableVerificationOnSegmentConfirm;
			view.ApplyBetterMatchAfterMergingSegments = settings.AutoApplyBetterMatchOnSegmentsMerge;
			view.PrefetchTranslations = settings.PrefetchTranslations;
			view.AutoMtLookupOnConfirmedSegments = settings.AutoMtLookupOnConfirmedSegments;
			view.HideEmptyMergedSegments = settings.HideEmptyMergedParagraphs;
			view.MergedSegmentTranslationStatus = settings.MergedSegmentTranslationStatus;
		}

		private static void SaveSettings(AutomationSettingsPageView view, IAutomationSettings settings)
		{
			settings.AutoTmLookup = view.AutoTmLookup;
			settings.AutoTmApply = view.AutoTmApply;
			settings.AutoApplyAutomatedTranslation = view.AutoApplyAutomatedTranslation;
			settings.TurnOffTrackChangeToApplyTm = view.TurnOffTrackChangeToApplyTm;
			settings.CopySourceOnNoMatch = view.CopySourceOnNoMatch;
			settings.AutoConfirmApplied100Match = view.AutoConfirmApplied100Match;
			settings.AutoTmUpdateOnSegmentConfirm = view.AutoTmUpdateOnSegmentConfirm;
			settings.EnableVerificationOnSegmentConfirm = view.EnableVerificationOnSegmentConfirm;
			settings.AutoApplyBetterMatchOnSegmentsMerge = view.ApplyBetterMatchAfterMergingSegments;
			settings.PrefetchTranslations = view.PrefetchTranslations;
			settings.AutoMtLookupOnConfirmedSegments = view.AutoMtLookupOnConfirmedSegments;
			settings.HideEmptyMergedParagraphs = view.HideEmptyMergedSegments;
			settings.MergedSegmentTranslationStatus = view.MergedSegmentTranslationStatus;
		}
	}
}
