using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit
{
	/// <summary>
	/// Wizard page for the retrofit task; it combines a file explorer and group options into one
	/// view and stores the options in RetrofitSettings.
	/// </summary>
	public class RetrofitWizardPage : AbstractInternalWizardPage<IBatchProcessingWizardData>
	{
		#region Fields

		private RetrofitView _view;
		private RetrofitViewModel _viewModel;
		private Interfaces.IFileExplorerViewModel _fileExplorerViewModel;
		private Interfaces.IRetrofitGroupOptionsViewModel _groupOptionsViewModel;
		
		#endregion

		#region Methods

		protected override void OnInit(IWizardPageSite<IBatchProcessingWizardData> site)
		{
			base.OnInit(site);
			var builder = new RetrofitBuilder(Site.Data, GlobalServices.MessageService);
			_fileExplorerViewModel = builder.BuildFileExplorerViewModel();
			_groupOptionsViewModel = builder.BuildRetrofitGroupOptionsViewModel();

			_viewModel = new RetrofitViewModel(_fileExplorerViewModel, _groupOptionsViewModel);

			_view = new RetrofitView { DataContext = _viewModel };
		}

		public override IWizardControl GetControl()
		{
			return _view;
		}

		public override void Dispose()
		{
			_view?.Dispose();
		}

		public override void OnShow(bool first, bool back)
		{
			if (first)
			{
				// Done only on the first showing, so returning to the page does not reload the
				// settings and lose edits.
				_groupOptionsViewModel.Settings = Site.Data.Project.Settings.GetSettingsGroup<RetrofitSettings>();
				_groupOptionsViewModel.LoadSettings();
				_groupOptionsViewModel.Settings.BeginEdit();
			}
		}

		public override bool OnNext()
		{
			// Refuses to continue only when no review file is mapped at all; any non-empty mapping
			// passes.
			if ((Site.Data.SelectedTranslatableFiles == null || _fileExplorerViewModel.FileData.FileMappingItems.Count < Site.Data.SelectedTranslatableFiles.Length) && _fileExplorerViewModel.FileData.FileMappingItems.Count == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.RetrofitWizardPage_Project_NoReviewFilesSelected);
				return false;
			}
			_groupOptionsViewModel.SaveSettings();
			_groupOptionsViewModel.Settings.EndEdit();
			return true;
		}

		/// <summary>
		/// True only when the template or a subtask has the Retrofit id; the setter always throws.
		/// </summary>
		public override bool Available
		{
			get
			{
				var taskTemplates = GetTaskTemplates();
				if (taskTemplates != null)
				{
					var result = Array.Find(taskTemplates, template => template.Id == "Garletor.ProjectApi.AutomaticTasks.Retrofit");
					return result != null;
				}
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion

		#region Private Methods

		private ITaskTemplate[] GetTaskTemplates()
		{
			if (Site == null || Site.Data.TaskTemplate == null)
			{
				return null;
			}

			var task = Site.Data.TaskTemplate as IComplexTaskTemplate;
			return task == null ? new[] { Site.Data.TaskTemplate } : task.SubTaskTemplates;
		}

		#endregion
	}
}
