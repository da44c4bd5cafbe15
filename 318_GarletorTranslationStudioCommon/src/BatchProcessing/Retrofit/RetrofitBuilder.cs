/*
 * Builds the retrofit step's data and view models from the shared batch wizard data. The
 * constructor creates one mapping store from the wizard's project and selected files and wraps it
 * in a controller. The file explorer view model gets the controller and the options view model
 * gets the store itself, so both work against the same mappings.
 */
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.BatchProcessing.Retrofit.RetrofitFiles;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit
{
    public class RetrofitBuilder
    {
        private readonly DataControllerHelper _dataControllerHelper;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private RetrofitFileDataController _retrofitFileDataController;
        private IInterimFileData _retrofitFileData;
        private readonly IBatchProcessingSharedData _batchProcessingWizardData;

        public RetrofitBuilder(IBatchProcessingSharedData batchProcessingWizardData, IMessageService messageService, IApplicationDispatcher applicationDispatcher)
        {
            _batchProcessingWizardData = batchProcessingWizardData;
            _applicationDispatcher = applicationDispatcher;
            // The path wrapper and message service reach the controller only through this helper.
            _dataControllerHelper = new DataControllerHelper(new PathWrapper(), messageService);
            // Built eagerly so both Build methods can be called right after construction.
            BuildRetrofitFileData();
        }

        /// <summary>
        /// Calling this again replaces the store and controller; view models built earlier keep the
        /// instances they were given.
        /// </summary>
        public void BuildRetrofitFileData() {
            // No image list is passed, so folders get no flag images. With no selection, the store
            // shows all project files of the source language for each target language.
            _retrofitFileData = _batchProcessingWizardData.SelectedTranslatableFiles != null ?
                new RetrofitFileData(_batchProcessingWizardData.Project, _batchProcessingWizardData.SelectedTranslatableFiles, null) :
                new RetrofitFileData(_batchProcessingWizardData.Project, null);
            _retrofitFileDataController = new RetrofitFileDataController(_dataControllerHelper, _retrofitFileData);
        }

        public IFileExplorerViewModel BuildFileExplorerViewModel()
        {
            return new FileExplorerViewModel(_batchProcessingWizardData.Project, _retrofitFileDataController, _applicationDispatcher);
        }

        public IRetrofitGroupOptionsViewModel BuildRetrofitGroupOptionsViewModel() {
            return new RetrofitGroupOptionsViewModel(_retrofitFileData);
        }
    }
}
