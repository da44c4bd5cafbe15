using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The workflow picker: lists the cloud's workflows for the project's languages and keeps the user's workflow across
	/// a reload.
	/// </summary>
	public class WorkflowUserControlViewModel : ValidationViewModelBase
	{
		private readonly IWorkflowProvider _workflowProvider;
		private readonly IEntitlements _entitlements;
		private readonly ILogger _logger;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private string _lastSelectedWorkflowId;

		public WorkflowUserControlViewModel(IWorkflowProvider workflowProvider, IEntitlements entitlements, ILogger logger, ILanguageCloudUriHelper uriHelper)
		{
			_workflowProvider = workflowProvider;
			_entitlements = entitlements;
			_logger = logger;
			_uriHelper = uriHelper;
			NewItemDelegateCommand = new DelegateCommand(() => Process.Start(_uriHelper.GetLocalizedWebpage("resources/workflows/new")));
			ErrorsChanged += (sender, e) => PageStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the selection or its errors change, so the page can tell whether it is valid.
		/// </summary>
		public event EventHandler PageStatusChanged;

		public DelegateCommand NewItemDelegateCommand { get; }

		public ObservableCollection<ProjectWorkflow> Workflows
		{
			get => Get(() => Workflows);
			private set => Set(() => Workflows, value);
		}

		[Required]
		public ProjectWorkflow SelectedWorkflow
		{
			get => Get(() => SelectedWorkflow);
			set
			{
				if (Set(() => SelectedWorkflow, value))
				{
					PageStatusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public bool IsWorkflowUserControlEnabled
		{
			get => Get(() => IsWorkflowUserControlEnabled);
			set => Set(() => IsWorkflowUserControlEnabled, value);
		}

		/// <summary>
		/// The link to create a workflow shows where the account manages workflows and the location lets the user add one.
		/// </summary>
		public bool NewItemWorkflowVisible
		{
			get => Get(() => NewItemWorkflowVisible);
			private set => Set(() => NewItemWorkflowVisible, value);
		}

		public bool ShowTimedErrorMessage
		{
			get => Get(() => ShowTimedErrorMessage);
			set => Set(() => ShowTimedErrorMessage, value);
		}

		public string GenericErrorMessage => StringResources.GeneralPage_DataLoadError;

		public void SetLastSelectedWorkflowId(string workflowId)
		{
			_lastSelectedWorkflowId = workflowId;
		}

		public void SetPermisionToCreate(bool hasPermission)
		{
			NewItemWorkflowVisible = hasPermission && _entitlements?.AllowWorkflowManagement == true;
		}

		public void SelectLastUsedWorkflow()
		{
			SelectedWorkflow = Workflows?.FirstOrDefault(workflow => workflow.Id == _lastSelectedWorkflowId);
		}

		/// <summary>
		/// The location or the languages changed: the workflows listed no longer apply.
		/// </summary>
		public void InvalidateSelection()
		{
			if (SelectedWorkflow != null)
			{
				_lastSelectedWorkflowId = SelectedWorkflow.Id;
			}
			Workflows = null;
			SelectedWorkflow = null;
		}

		/// <summary>
		/// Lists the workflows for the languages and selects the last used.
		/// </summary>
		public async Task LoadDataAsync(List<string> permissions, string sourceLanguage, List<string> targetLanguages, string accessQuery)
		{
			try
			{
				ShowTimedErrorMessage = false;
				Workflows = await _workflowProvider.GetWorkflows(accessQuery, sourceLanguage, targetLanguages, permissions);
				SelectLastUsedWorkflow();
			}
			catch (Exception ex)
			{
				ShowTimedErrorMessage = true;
				_logger.LogError(ex, "Error loading workflows");
			}
		}
	}
}
