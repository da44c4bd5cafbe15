/*
 * Wizard page that shows the general settings view of the file-based translation memory wizard. It
 * builds the view and its view model on first request from the wizard data, two language item
 * providers and the translation provider service. The wizard may move on only when the view model
 * validates without errors.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
    internal class GeneralWizardPage : AbstractInternalWizardPage<FileBasedTranslationMemoryWizardData>
    {
        private GeneralFileBasedView _view;

        private GeneralFileBasedViewModel _viewModel;

        public override IWizardControl GetControl()
        {
            // Later calls return the same view, so its view model and entered values persist
            // across calls.
            if (_view != null)
            {
                return _view;
            }

            _view = new GeneralFileBasedView();
            var languageItemsProvider = new LanguageItemsProvider(GlobalServices.UserSettingsService);
            var allSelectableFlags = new SelectableSupportedFlagsList(new Garletor.Platform.UI.FlagsControls.RecentlyUsedLanguages(""));
            var languageItemsProviderFromProjects = new LanguageItemsProviderFromDirection(allSelectableFlags);
            ITranslationProviderService service = GlobalServices.Context.GetService<ITranslationProviderService>();
            _viewModel = new GeneralFileBasedViewModel(Site.Data, languageItemsProvider, languageItemsProviderFromProjects, service);
            _view.DataContext = _viewModel;

            return _view;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool OnNext()
        {
            // Validate runs first, and if it returns false HasErrors is not read.
            return _viewModel.Validate() && !_viewModel.HasErrors;
        }

        public override void Dispose()
        {
            // References are dropped only when a view model exists; a later GetControl call would
            // build a new view and view model.
            if (_viewModel != null)
            {
                _viewModel = null;
                _view = null;
            }
        }
    }
}
