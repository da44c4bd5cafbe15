using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	/// <summary>
	/// Final wizard page: runs the package jobs, writes a status line for each package as its job
	/// ends, and offers opening the output folder and sending the packages by e-mail.
	/// </summary>
	public class FinalPageViewModel : AbstractWizardPageJobViewModel<ICreateProjectPackageWizardData>
	{
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IProcessStarter _processStarter;
		private List<WorkItem> _workItems;
		private readonly IPackageCreationDialogWrapper _packageCreationDialog;

		public FinalPageViewModel(IJobService jobService, IJobRequestFactory<ICreateProjectPackageWizardData> jobRequestFactory, IDisplayService displayService,
			IExceptionHandlingService exceptionHandlingService, IProcessStarter processStarter, IPackageCreationDialogWrapper packageCreationDialog, 
			IIconsProvider iconsProvider) : base(jobService, jobRequestFactory, displayService)
		{
			PageTitle = StringResources.CreateProjectpackageWizard_ProcessingPage_Name;
			PageDescription = StringResources.CreateProjectpackageWizard_ProcessingPage_Description;
			Icon = (System.Windows.Media.ImageSource)iconsProvider.PackageIcons[ActionNames.Create_Project_Package.ToString()];

			_exceptionHandlingService = exceptionHandlingService;
			_processStarter = processStarter;
			_packageCreationDialog = packageCreationDialog;

			CommandShowResults = new RelayCommand(CommandShowResultsExecute, CanShowResults);
			OpenFolderCommand = new RelayCommand(OnOpenFolderCommand, CanOpenFolder);
			SendByEmailCommand = new RelayCommand(OnSendByEmailCommand, CanSendByEmail);
		}

		public ICommand CommandShowResults { get; }
		public ICommand OpenFolderCommand { get; }
		public ICommand SendByEmailCommand { get; }

		public override string HelpId => "Create_Project_Package_Wizard_Creating_Packages";

		protected override ObservableCollection<WorkItem> CreateWorkItems(ICompoundJob compoundJob)
		{
			ObservableCollection<WorkItem> returnValue = base.CreateWorkItems(compoundJob);

			// Copied so finished items can be removed from the copy while the returned collection
			// stays whole for display.
			_workItems = new List<WorkItem>(returnValue);
			foreach (JobItem jobItem in returnValue)
			{
				// Every job shares one handler, which finds its item by the job argument.
				jobItem.Job.Finished += Job_Finished;
			}

			return returnValue;
		}

		/// <summary>
		/// Update the packageCreationModel whenever job is finished is different from when whole group is finished
		/// since we finish the whole group even if one package fails
		/// </summary>
		private void Job_Finished(IJob job)
		{
			// Takes the item still in the list that belongs to the passed job;
			// each call removes the item it handled, so a repeat call does not write the same item
			// twice.
			JobItem jobItem = _workItems.Cast<JobItem>().Where(j => j.Job == job).FirstOrDefault();
			if (jobItem == null)
			{
				return;
			}

			// Creation and validation jobs carry error and warning counts; any other job only gets
			// a message when it has failed.
			IPackageOperationJobRequest request = jobItem.Job.Request as IPackageOperationJobRequest;
			if (request != null)
			{
				switch (jobItem.Status)
				{
					case JobStatus.Completed:
						jobItem.StatusMessage = string.Format(StringResources.CreateProjectPackageWizard_FinalPage_PackageOperation_Completed,
							request.PackageOperation.Result.ErrorCount, request.PackageOperation.Result.WarningCount);
						break;
					case JobStatus.Failed:
						if (job.Exception != null)
						{
							jobItem.StatusMessage = string.Format(StringResources.CreateProjectPackageWizard_FinalPage_PackageOperation_FailedWithException, job.Exception.Message,
								request.PackageOperation.Result.ErrorCount, request.PackageOperation.Result.WarningCount);
						}
						else
						{
							jobItem.StatusMessage = string.Format(StringResources.CreateProjectPackageWizard_FinalPage_PackageOperation_Failed,
							request.PackageOperation.Result.ErrorCount, request.PackageOperation.Result.WarningCount);
						}
						break;
					case JobStatus.Cancelled:
						jobItem.StatusMessage = string.Format(StringResources.CreateProjectPackageWizard_FinalPage_PackageOperation_Cancelled,
							request.PackageOperation.Result.ErrorCount, request.PackageOperation.Result.WarningCount);
						break;
					default:
						break;
				}
			}
			else if (jobItem.Status == JobStatus.Failed)
			{
				if (job.Exception != null)
				{
					jobItem.StatusMessage = job.Exception.Message;
				}
				else
				{
					jobItem.StatusMessage = StringResources.PackageStatus_Failed;
				}
			}
			// The item is removed even when no message was written, so the next finished item
			// comes up on the next call.
			_workItems.Remove(jobItem);
		}

		protected override void OnJobFinished(IJob job)
		{
			base.OnJobFinished(job);
			// The group counts as finished even when one package fails, so every bar is set to
			// full regardless of its own outcome.
			foreach (WorkItem item in WorkItems)
			{
				item.PercentComplete = 100;
			}
		}

		private void OnOpenFolderCommand()
		{
			_processStarter.Start(_model.TargetFolder);
		}

		/// <summary>
		/// This button should only be enabled for completed packages
		/// </summary>
		private bool CanOpenFolder()
		{
			// Uses the status of the whole compound job, not of the selected item.
			return _job.Status == JobStatus.Completed;
		}

		/// <summary>
		/// This button should only be enabled for completed packages and when sending by email is available
		/// </summary>
		private bool CanSendByEmail()
		{
			return _job.Status == JobStatus.Completed &&
				_packageCreationDialog.CanSendByEmail;
		}

		private void OnSendByEmailCommand()
		{
			// One send dialog is shown per package, one after another.
			foreach (IProjectPackageData package in _model.Packages)
			{
				_packageCreationDialog.ShowSendByEmailDialog(_model.TargetFolder, package);
			}
		}

		private bool CanShowResults()
		{
			JobItem item = SelectedWorkItem as JobItem;
			if (item != null)
			{
				// if it's a workitem for a creation or validation
				if (item.Job.Request is IPackageOperationJobRequest)
				{
					// only enable this for finished packages
					return item.IsFinished;
				}
				// otherwise, if the job failed due to an exception
				else if (item.Job.Status == JobStatus.Failed)
				{
					// show it anyway
					return true;
				}
			}
			return false;
		}

		private void CommandShowResultsExecute()
		{
			JobItem item = SelectedWorkItem as JobItem;
			if (item != null)
			{
				
				IPackageOperationJobRequest request = item.Job.Request as IPackageOperationJobRequest;
				if (request != null)
				{			
					// The job exception may be null; the dialog receives it alongside the
					// operation result.
					_packageCreationDialog.ShowPackageOperationResultDialog(request.PackageOperation, item?.Job.Exception);
					
				}
				else if (item.Job.Status == JobStatus.Failed)
				{
					_exceptionHandlingService.HandleException(item?.Job?.Exception);
				}
			}
		}

	}
}
