/*
 * Wizard page that copies language and filter choices between the shared wizard data and the
 * options control. Each time the page is shown, Load pushes the translation memory's languages and
 * fields, together with the current selections, into the control. Leaving by Back, or by a Next
 * that passes validation, writes the selections back through Save. GetControl creates the control
 * on first use and must run before OnShow, OnNext or OnBack, all of which use it.
 */
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
  internal class GenerateAutoSuggestDictionaryOptionsWizardPage : AbstractInternalWizardPage<IGenerateAutoSuggestDictionaryWizardData>
  {
    private GenerateAutoSuggestDictionaryOptionsControl _generateAutoSuggestDictionaryOptionsControl;

    public override IWizardControl GetControl()
    {
      if (_generateAutoSuggestDictionaryOptionsControl == null)
      {
        _generateAutoSuggestDictionaryOptionsControl = new GenerateAutoSuggestDictionaryOptionsControl();
      }

      return _generateAutoSuggestDictionaryOptionsControl;
    }

    public override bool OnNext()
    {
      var validator = new GenerateAutoSuggestDictionaryWizardDataValidator(new DirectoryWrapper());
      // Next is blocked with an informational message when the validator rejects the language
      // pair, and nothing is saved in that case.
      if (!validator.AreSourceLanguageAndTargetLanguageValid(_generateAutoSuggestDictionaryOptionsControl.SelectedSourceLanguage, _generateAutoSuggestDictionaryOptionsControl.SelectedTargetLanguage, out var message))
      {
        Site.Wizard.ShowMessageService.ShowInformation(message);
        return false;
      }

      Save();
      return true;
    }

    public override bool OnBack()
    {
      // Back saves without validating, so a rejected language pair is still written to the data
      // when going back.
      Save();
      return true;
    }

    public override void OnShow(bool first, bool back)
    {
      Load();
    }

    public override void Dispose()
    {
      _generateAutoSuggestDictionaryOptionsControl?.Dispose();
    }

    //*****************
    // the next are private methods
    //*****************

    private void Load()
    {
      _generateAutoSuggestDictionaryOptionsControl.AvailableSourceLanguages = Site.Data.TranslationMemoryFacade.AvailableSourceLanguages;
      _generateAutoSuggestDictionaryOptionsControl.AvailableTargetLanguages = Site.Data.TranslationMemoryFacade.AvailableTargetLanguages;
      _generateAutoSuggestDictionaryOptionsControl.Fields = Site.Data.TranslationMemoryFacade.Fields;

      // A combo box is enabled only when there is more than one language to choose from.
      _generateAutoSuggestDictionaryOptionsControl.SourceLanguageEnabled = Site.Data.TranslationMemoryFacade.AvailableSourceLanguages.Count > 1;
      _generateAutoSuggestDictionaryOptionsControl.TargetLanguageEnabled = Site.Data.TranslationMemoryFacade.AvailableTargetLanguages.Count > 1;

      // Filtering is offered only when the facade is an SdltmTranslationMemoryFacade; for any
      // other facade the filter controls stay disabled.
      _generateAutoSuggestDictionaryOptionsControl.FilterEnabled = (Site.Data.TranslationMemoryFacade is SdltmTranslationMemoryFacade);

      _generateAutoSuggestDictionaryOptionsControl.SelectedSourceLanguage = Site.Data.SourceLanguage;
      _generateAutoSuggestDictionaryOptionsControl.SelectedTargetLanguage = Site.Data.TargetLanguage;
      _generateAutoSuggestDictionaryOptionsControl.Filter = Site.Data.Filter;
    }

    private void Save()
    {
      Site.Data.SourceLanguage = _generateAutoSuggestDictionaryOptionsControl.SelectedSourceLanguage;
      Site.Data.TargetLanguage = _generateAutoSuggestDictionaryOptionsControl.SelectedTargetLanguage;
      Site.Data.Filter = _generateAutoSuggestDictionaryOptionsControl.Filter;
    }
  }
}
