/*
 * Shows the retrofit step of the batch processing wizard, where the user maps files and sets
 * retrofit options. The page is offered only when the chosen task template, or one subtemplate of
 * a complex template, has the retrofit id. SetSharedData builds the file explorer and option view
 * models from the shared data, then loads the project's retrofit settings group and opens an edit
 * on it. Submit refuses an empty file mapping; otherwise it saves the options and ends the edit.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.Retrofit;
using Garletor.TranslationStudio.Common.Interfaces;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    class RetrofitPageViewModel : AbstractWizardPageViewModel<IBatchProcessingSharedData>
    {
        private readonly IMessageService _messageService;
        private readonly IApplicationDispatcher _applicationDispatcher;

        public RetrofitPageViewModel(IMessageService messageService, IApplicationDispatcher applicationDispatcher)
        {
            _messageService = messageService;
            _applicationDispatcher = applicationDispatcher;
            PageTitle = StringResources.BatchProcessingWizard_RetrofitPage_Name;
            PageDescription = StringResources.BatchProcessingWizard_TaskSettingsPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();
        }

        public IFileExplorerViewModel FileExplorerViewModel { get; private set; }
        public IRetrofitGroupOptionsViewModel RetrofitGroupOptionsViewModel { get; private set; }

        public override string HelpId => @"Batch_Processing_Retrofit";

        public override void SetSharedData(IBatchProcessingSharedData data)
        {
            base.SetSharedData(data);
            
            // Both view models come from one builder over the same shared data, so the file
            // explorer and the options see the same project.
            var builder = new RetrofitBuilder(data, _messageService, _applicationDispatcher);
            FileExplorerViewModel = builder.BuildFileExplorerViewModel();
            RetrofitGroupOptionsViewModel = builder.BuildRetrofitGroupOptionsViewModel();
            // The settings group is assigned before LoadSettings, so loading reads the project's
            // current values.
            RetrofitGroupOptionsViewModel.Settings = data.Project.Settings.GetSettingsGroup<RetrofitSettings>();
            RetrofitGroupOptionsViewModel.LoadSettings();

            // This edit is closed only by EndEdit in Submit; a rejected submit leaves it open for
            // another try.
            RetrofitGroupOptionsViewModel.Settings.BeginEdit();
        }

        public override bool Submit()
        {
            // With any file selected, or the whole project (no selection), the first comparison
            // holds whenever the count is zero, so in practice this rejects only an empty mapping list.
            if ((_model.SelectedTranslatableFiles == null || FileExplorerViewModel.FileData.FileMappingItems.Count < _model.SelectedTranslatableFiles.Length) &&
                FileExplorerViewModel.FileData.FileMappingItems.Count == 0)
            {
                _messageService.ShowError(StringResources.RetrofitWizardPage_Project_NoReviewFilesSelected);
                return false;
            }

            // SaveSettings writes the options into the group before EndEdit commits it.
            RetrofitGroupOptionsViewModel.SaveSettings();
            RetrofitGroupOptionsViewModel.Settings.EndEdit();
            return true;
        }

        public override bool IsAvailable
        {
            get
            {
                var templates = GetTaskTemplates();
                if (templates != null)
                {
                    // Only the exact retrofit template id makes the page available; a null model
                    // or template gives false.
                    return Array.Find(templates,
                        template => template.Id == "Garletor.ProjectApi.AutomaticTasks.Retrofit") != null;
                }

                return false;
            }
            // Availability is derived only from the chosen templates, so setting it throws.
            set => throw new NotSupportedException();
        }

        private ITaskTemplate[] GetTaskTemplates()
        {
            if (_model?.TaskTemplate == null)
            {
                return null;
            }

            // A plain template is wrapped in a one-element array, so a single template and a
            // complex one are searched the same way.
            if (!(_model.TaskTemplate is IComplexTaskTemplate complexTaskTemplate))
            {
                return new[] { _model.TaskTemplate };
            }
            return complexTaskTemplate.SubTaskTemplates;
        }
    }
}
