/*
 * Settings page for the AnyAutoSuggest preferences. It builds its control on first request and
 * fills it from the preference object resolved through the plugin manager. Save copies the
 * control's values back into that object, ResetToDefaults copies the object's Default values into
 * the control, and ValidateInput defers to the control's own check. Because _control is set only
 * in GetControl, the host must call GetControl before Save, ResetToDefaults or ValidateInput.
 * Checking the concordance box also switches on a setting in the editor's concordance window page.
 */
using System;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences
{
	internal class AnyAutoSuggestPreferencePage : AbstractSettingsPage, ISettingsPageSiteAware
	{
		private AnyAutoSuggestPreferencePageControl _control;
		private IAnyAutoSuggestPreferences _preferences;

		public override object GetControl()
		{
			// The control is built once and reused. After Dispose clears the field, the next call
			// builds a fresh control but keeps the preferences already resolved.
			if (_control == null)
			{
				if (_preferences == null)
				{
					_preferences = StudioPluginManager.Resolve<IAnyAutoSuggestPreferences>();
				}

				_control = new AnyAutoSuggestPreferencePageControl
				{
					EnableExactTranslationMemoryMatch = _preferences.EnableExactTranslationMemoryMatch,
					EnableFuzzyTranslationMemoryMatch = _preferences.EnableFuzzyTranslationMemoryMatch,
					EnableMachineTranslation = _preferences.EnableMachineTranslation,
					EnableConcordanceMatch = _preferences.EnableConcordanceMatch,
					MachineTranslationCreatedByUsers = _preferences.MachineTranslationCreatedByUsers,
					ChunkInfoTag = _preferences.ChunkInfoTag,
					MinTokenCount = _preferences.MinTokenCount,
					MinPrefixLength = _preferences.MinPrefixLength
				};
				// The handler is attached after the initializer has set EnableConcordanceMatch.
				// Loading a stored true value therefore does not trigger it; only later changes to
				// the box do.
				_control.EnableConcordanceCheckBox.CheckedChanged += EnableConcordanceCheckBox_CheckedChanged;
			}

			return _control;
		}

		private void EnableConcordanceCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Nothing happens when the box is unchecked, so the concordance window page is left
			// untouched. Each lookup below stops silently when the category, page or control is
			// not found or is not of the expected type.
			if (!_control.EnableConcordanceMatch)
				return;

			var categoryReference = Site.Host.SettingsPageCategories.FirstOrDefault(category => category.Id == "Editor_SettingsPageCategory");

			if (categoryReference == null)
				return;

			// A category that is not yet initialized is initialized through the host, so that its
			// page list can be searched.
			var category = !categoryReference.IsInitialized ? Site.Host.GetInitializedCategory(categoryReference) : categoryReference.SettingsPageCategory;

			var pageReference = category.SettingsPages.FirstOrDefault(reference => reference.Id == "Editor_ConcordanceWindow_SettingsPage");
			if (pageReference == null)
				return;

			if (!(Site.Host.GetInitializedPage(pageReference) is ConcordanceSearchWindowSettingsPage page))
				return;

			if (!(page.GetControl() is ConcordanceSearchWindowSettingsPageControl control))
				return;

			// The value is set on the other page's control, so that page now shows
			// StartConcordanceOnNoSegmentMatch switched on.
			if (control.StartConcordanceOnNoSegmentMatch == false)
			{
				control.StartConcordanceOnNoSegmentMatch = true;
			}
		}

		public override void Save()
		{
			_preferences.EnableExactTranslationMemoryMatch = _control.EnableExactTranslationMemoryMatch;
			_preferences.EnableFuzzyTranslationMemoryMatch = _control.EnableFuzzyTranslationMemoryMatch;
			_preferences.EnableMachineTranslation = _control.EnableMachineTranslation;
			_preferences.EnableConcordanceMatch = _control.EnableConcordanceMatch;
			_preferences.MachineTranslationCreatedByUsers = _control.MachineTranslationCreatedByUsers;
			_preferences.ChunkInfoTag = _control.ChunkInfoTag;
			_preferences.MinTokenCount = _control.MinTokenCount;
			_preferences.MinPrefixLength = _control.MinPrefixLength;
		}

		public override void ResetToDefaults()
		{
			_control.EnableExactTranslationMemoryMatch =
				_preferences.DefaultEnableExactTranslationMemoryMatch;
			_control.EnableFuzzyTranslationMemoryMatch =
				_preferences.DefaultEnableFuzzyTranslationMemoryMatch;
			_control.EnableMachineTranslation =
				_preferences.DefaultEnableMachineTranslation;
			_control.EnableConcordanceMatch =
				_preferences.DefaultEnableConcordanceMatch;
			_control.MachineTranslationCreatedByUsers =
				_preferences.DefaultMachineTranslationCreatedByUsers;
			_control.ChunkInfoTag =
				_preferences.DefaultChunkInfoTag;
			_control.MinTokenCount = _preferences.DefaultMinTokenCount;
			_control.MinPrefixLength = _preferences.DefaultMinPrefixLength;
		}

		public override bool ValidateInput()
		{
			return _control.ValidateChildren();
		}

		public override string ToString()
		{
			return "AnyAutoSuggest";
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}

		public ISettingsPageSite Site { get; set; }
	}
}
