/*
 * Binds the generic wizard registry to auto-suggest dictionary wizard data and wizards, passing
 * the owning control straight through to the base constructor.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Common.AutoSuggest;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class GenerateAutoSuggestDictionaryWizardRegistry: WizardRegistry<IGenerateAutoSuggestDictionaryWizardData, IWizard<IGenerateAutoSuggestDictionaryWizardData>>
    {
        public GenerateAutoSuggestDictionaryWizardRegistry(Control control) : base(control)
        {
        }
    }
}
