/*
 * Builds the modal wizard for generating an auto-suggest dictionary from a translation memory. The
 * factory keeps only the injected builder, and each CreateWizard call configures it and hands the
 * caller's shared data object to Build.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common.AutoSuggest.WizardPages;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class AutoSuggestDictionaryWizardFactory
    {
        private readonly IWizardBuilder _wizardBuilder;

        public AutoSuggestDictionaryWizardFactory(IWizardBuilder wizardBuilder)
        {
            _wizardBuilder = wizardBuilder;
        }

        public IWizard<AutoSuggestWizardSharedData> CreateWizard(AutoSuggestWizardSharedData wizardData)
        {
            // The minimum and initial sizes are the same, so the window opens at 900 by 580 and
            // can only grow.
            var configuration = new WizardConfiguration
            {
                Id = "GenerateAutoSuggestDictionaryWizard",
                Title = StringResources.GenerateAutoSuggestDictionaryWizard_Title,
                MinWidth = 900,
                MinHeight = 580,
                Width = 900,
                Height = 580,
                WindowIcon = ImageResources.Book_Blue.ToImageSource()
            };

            // Pages appear in the order they are added: translation memory path, options,
            // translation units, dictionary file path, and then the job page last.
            return _wizardBuilder
                .SetConfiguration(configuration)
                .SetHeaderType(WizardHeaderType.LeftOnFirstPageRightOnRest)
                .AddPage<TranslationMemoryPathView, TranslationMemoryPathViewModel>()
                .AddPage<OptionsView, OptionsViewModel>()
                .AddPage<TranslationUnitsView, TranslationUnitsViewModel>()
                .AddPage<FilePathView, DictionaryPathViewModel>()
                .AddJobPage<GenerateDictionaryJobViewModel>()
                .Build(wizardData);
        }
    }
}
