/*
 * Connects the general auto-suggest preference object to AutoSuggestGeneralControl. GetControl
 * resolves the preference and builds the control once, filling it from the stored values. On every
 * call it also rebuilds the provider list, from items resolved through the plugin manager and from
 * the Settings of each auto-suggest extension. Save copies each control value back only where it
 * differs. Provider enable and priority edits are not saved here, because the control has already
 * written them to the items. OnActivate, Save and ResetToDefaults use _control and _preference
 * without null checks, so GetControl must run first.
 */
using System.Collections.Generic;

using Garletor.Core.Settings;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Integration;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    class AutoSuggestGeneralPage : AbstractSettingsPage
    {
        public const string ID = "IntellisenseUserPreference-General";

        public override void OnActivate()
        {
            base.OnActivate();
            // The move-button state is refreshed each time the page is shown, since the selection
            // may have changed.
            _control.UpdateButtons();
        }

        public override object GetControl()
        {
            if (_control == null)
            {
				// The preference is resolved once and kept after Dispose, so a rebuilt control
				// reads the same object.
				if (_preference == null)
				{
					_preference = StudioPluginManager.Resolve<IIntellisensePreferenceGeneral>();
				}

                // The initializer assigns the properties in the order written. A stored count
                // outside a spinner's range makes its setter throw.
                _control = new AutoSuggestGeneralControl
                               {
                                   Enabled = true, 
                                   EnableAutoSuggest = _preference.EnableAutoSuggest, 
                                   MinSuggestionChars = _preference.MinSuggestionChars, 
                                   MaxSuggestions = _preference.MaxSuggestions, 
                                   OnlyShowSuggestionsNotInTarget = _preference.OnlyShowSuggestionsNotInTarget, 
                                   SortOrder = _preference.SortOrder,
                                   CaseSensitive = _preference.CaseSensitive
                               };
            }

            // Every call replaces _autoSuggestItems with freshly resolved items, which are then
            // loaded into the control sorted by their current priorities.
            CreateAutoSuggestItems();
            _control.SetupAutoSuggestItems(_autoSuggestItems);
            return _control;
        }

        private void CreateAutoSuggestItems()
        {
            _autoSuggestItems = new List<IAutoSuggestItem>();

            IEnumerable<IAutoSuggestItem> autoSuggestItems = StudioPluginManager.ResolveAll<IAutoSuggestItem>();
            foreach (IAutoSuggestItem autosuggestItem in autoSuggestItems)
            {
                _autoSuggestItems.Add(autosuggestItem);
            }

            var extensions = ExtensionsFactory.Create<AutoSuggestProviderAttribute, IAutosuggestIntegration>(null, true);
            foreach (IAutosuggestIntegration autosuggestIntegration in extensions)
            {
                // For an extension, the listed item is its Settings object, not the integration
                // itself.
                _autoSuggestItems.Add(autosuggestIntegration.Settings);
            }
        }

        public override void Save()
        {
            // Each setting is assigned only when the control's value differs from the stored one,
            // so unchanged settings are never reassigned.
            if (_preference.EnableAutoSuggest != _control.EnableAutoSuggest)
            {
                _preference.EnableAutoSuggest = _control.EnableAutoSuggest;
            }

            if (_preference.OnlyShowSuggestionsNotInTarget != _control.OnlyShowSuggestionsNotInTarget)
            {
                _preference.OnlyShowSuggestionsNotInTarget = _control.OnlyShowSuggestionsNotInTarget;
            }

            if (_preference.MaxSuggestions != _control.MaxSuggestions)
            {
                _preference.MaxSuggestions = _control.MaxSuggestions;
            }

            if (_preference.MinSuggestionChars != _control.MinSuggestionChars)
            {
                _preference.MinSuggestionChars = _control.MinSuggestionChars;
            }

            if (_preference.SortOrder != _control.SortOrder)
            {
                _preference.SortOrder = _control.SortOrder;
            }

            if (_preference.CaseSensitive != _control.CaseSensitive)
            {
                _preference.CaseSensitive = _control.CaseSensitive;
            }
        }

        public override void ResetToDefaults()
        {
            _control.EnableAutoSuggest = _preference.EnableAutoSuggestDefault;
            _control.MinSuggestionChars = _preference.MinSuggestionCharsDefault;
            _control.MaxSuggestions = _preference.MaxSuggestionsDefault;
            _control.OnlyShowSuggestionsNotInTarget = _preference.OnlyShowSuggestionsNotInTargetDefault;
            _control.CaseSensitive = _preference.CaseSensitiveDefault;
            _control.SortOrder = _preference.SortOrderDefault;

            // Resetting each provider's preference restores its Enabled and Priority, and the
            // reload that follows re-sorts and re-checks the rows from those values.
            foreach (IAutoSuggestItem autoSuggestItem in _autoSuggestItems)
            {
                autoSuggestItem.Preference.ResetToDefaults();
            }

            _control.SetupAutoSuggestItems(_autoSuggestItems);
        }

        public override void Dispose()
        {
            // Setting _control to null makes the next GetControl build a new control.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }

        private AutoSuggestGeneralControl _control;
        private IList<IAutoSuggestItem> _autoSuggestItems;
        private IIntellisensePreferenceGeneral _preference;
    }
}
