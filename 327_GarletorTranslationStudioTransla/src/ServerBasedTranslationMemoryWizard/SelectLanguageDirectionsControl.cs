/*
 * Wizard control whose Data setter loads the language-direction grid from the shared wizard data.
 * A template translation memory, when set, supplies preselected directions. The data's available
 * directions become the grid's choices, already chosen directions are put back, and button states
 * are refreshed. The control is disabled if the data forbids language changes.
 */
using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using LanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard
{
    internal class SelectLanguageDirectionsControl : SelectLanguageDirectionsControlBase, IWizardControl
    {
        private ServerBasedTranslationMemoryWizardData _data;

        public ServerBasedTranslationMemoryWizardData Data
        {
            get { return _data; }

            set
            {
                // The value must not be null, as every check below reads its properties.
                _data = value;
                if (_data.TemplateTranslationMemory != null)
                {

                    // A server-based template supplies all its directions. Any other template is
                    // cast to FileBasedTranslationMemory and contributes its single direction, and
                    // the cast throws for a template of neither type.
                    ServerBasedTranslationMemory templateSBTM = _data.TemplateTranslationMemory as ServerBasedTranslationMemory;
                    if (templateSBTM != null)
                    {
                        ITranslationMemoryLanguageDirection[] languageDirections = templateSBTM.LanguageDirections.ToArray(); ;
                        LanguageDirections = LanguagePlatformUtilities.GetLanguagePairs(languageDirections);
                    }
                    else
                    {
                        FileBasedTranslationMemory templateFBTM = (FileBasedTranslationMemory)_data.TemplateTranslationMemory;
                        LanguageDirections =
                            LanguagePlatformUtilities.GetLanguagePairs(new[] { templateFBTM.LanguageDirection });
                    }
                }

                if (_data.AvailableLanguageDirections != null)
                {
                    // Each available ILanguageDirection becomes a LanguagePair built from its
                    // source and target CultureInfo, cast to CultureCode.
                    Garletor.LanguagePlatform.Core.LanguagePair[] availableLanguageDirections = Array.ConvertAll(_data.AvailableLanguageDirections, (ILanguageDirection direction) => new Garletor.LanguagePlatform.Core.LanguagePair((CultureCode)direction.SourceLanguage.CultureInfo, (CultureCode)direction.TargetLanguage.CultureInfo));
                    _languageDirectionGridControl.AvailableLanguageDirections = availableLanguageDirections;
                }

                if (_data.TranslationMemoryLanguageDirections != null)
                {
                    _languageDirectionGridControl.LanguageDirections = _data.TranslationMemoryLanguageDirections;
                }
                UpdateButtonEnabledStates();

                if (!_data.CanChangeLanguages)
                {
                    // This setter never sets Enabled back to true, so a control disabled once
                    // stays disabled even if later data allows changes.
                    this.Enabled = false;
                }
            }
        }
    }
}
