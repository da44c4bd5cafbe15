/*
 * A settings category that registers its child pages when it is initialized. The general page is
 * added first, then the pages from CreatePages in list order: AnyAutoSuggest, then AutoText. Each
 * reference names its page class as the generic argument and passes four strings.
 */
using System.Collections.Generic;

using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Commands;

using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AutoSuggestSettingsPage : AbstractSettingsPageCategory
    {
        public AutoSuggestSettingsPage()
        {
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // _dynamicPages is replaced on each OnInit. The field initializer keeps it non-null
            // before the first call.
            _dynamicPages = CreatePages();

            SettingsPageReference<AutoSuggestGeneralPage> generalPageRef = new SettingsPageReference<AutoSuggestGeneralPage>("AutoSuggestion-General-ID", "General", "General", "Editor_Settings_AutoSuggest");
            // Pages are added in registration order, so the general page comes before the dynamic
            // ones.
            AddSettingsPage(generalPageRef);

            foreach (ISettingsPageReference dynamicPage in _dynamicPages)
            {
                AddSettingsPage(dynamicPage);
            }
        }

        private IList<ISettingsPageReference> CreatePages()
        {
            return new List<ISettingsPageReference>
                                      {
                                            new SettingsPageReference<AnyAutoSuggestPreferencePage>("AnyAutoSuggestPreferences", StringResources.AnyAutoSuggestPage_Name, StringResources.AnyAutoSuggestPage_Name, "Setting_up_AnyAutoSuggest"),
                                            new SettingsPageReference<AutoSuggestAutoTextPage>("IntellisenseUserPreference-AutoText", StringResources.AutoSuggestAutoTextPage_Name, StringResources.AutoSuggestAutoTextPage_Name, "Editor_Settings_AutoSuggest_AutoText")
                                      };
        }

        /// <summary>
        /// The initial empty list is discarded at the first OnInit.
        /// </summary>
        private IList<ISettingsPageReference> _dynamicPages = new List<ISettingsPageReference>();
    }
}
