/*
 * Wizard page where the user picks the local translation memory files to migrate. GetControl
 * builds the view and its view model on the first call and reuses them after that. It wires the
 * view model to the wizard's shared data: the path and directory wrappers, and a file source
 * provider built over the migration model with a TMX provider and a Drarovex provider. OnNext lets
 * the wizard move forward only when the view model validates, and Dispose drops both references.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Controls;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.View;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage
{
    internal class TranslationMemoryMigrationWizardPage
        : AbstractInternalWizardPage<ITranslationMemoryMigrationWizardData>
    {
        private LocalTranslationMemoriesViewModel _viewModel;
        private LocalTranslationMemoriesView _view;

        public override IWizardControl GetControl()
        {
            // Only the first call builds the pair, so later calls return the same view with its
            // list of chosen files intact.
            if (_view == null)
            {
                var outputOptionsViewModel = new OutputOptionsViewModel(Site.Data);

                _view = new LocalTranslationMemoriesView();
                _viewModel = new LocalTranslationMemoriesViewModel(
                    GlobalServices.Context.GetService<IUserSettingsService>(),
                    Site.Data.PathWrapper,
                    Site.Data.DirectoryWrapper,
                    new MultiplePathsSelector(),
                    new SingleFolderPathSelector(),
                    outputOptionsViewModel,
                    new FileBasedTmSourceProvider(
                        Site.Data.TranslationMemoryMigration,
                        new TmxFileBasedTmProvider(new TranslationMemoryMigrationManager()),
                        new DrarovexFileBasedTmProvider()));

                _view.DataContext = _viewModel;
            }

            return _view;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool CanFinish => false;

        /// <summary>
        /// Perform validation to say if we can continue.
        /// </summary>
        /// <returns>True or false if it is ok to go to the next page.</returns>
        public override bool OnNext()
        {
            // Depends on GetControl having run, because _viewModel is only assigned there.
            // Validate runs first, and HasErrors is read only when Validate returns true.
            return _viewModel.Validate() && !_viewModel.HasErrors;
        }

        /// <summary>
        /// When the wizard completes, we can clean up our VM to prevent memory leaks.
        /// </summary>
        public override void Dispose()
        {
            if (_viewModel != null)
            {
                // With both fields cleared, a later GetControl call builds a new view and a new
                // view model.
                _viewModel = null;
                _view = null;
            }
        }
    }
}
