/*
 * Wizard page for batch processing where the user supplies bilingual reference files for the
 * selected target files. The page only appears when the chosen task, or one of its subtasks, is
 * the perfect match task. OnInit builds the file explorer view model and the view, and OnShow
 * feeds them the project and the selected files. OnNext then checks which selected files have a
 * reference file before letting the wizard continue.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.FileTypeSupport.Bilingual.GarletorXliff;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	internal class BilingualFilesWizardPage : AbstractInternalWizardPage<IBatchProcessingWizardData>
	{
		#region Overrides of AbstractWizardPage<IBatchProcessingWizardData>

		private BilingualFilesViewModel _viewModel;
		private BilingualFilesView _view;

		protected override void OnInit(IWizardPageSite<IBatchProcessingWizardData> site)
		{
			// Candidate files are sniffed as Garletor XLIFF. Adding from a map file and removing
			// all files from the project are offered only in project mode.
			FileData fileData = new FileData(new GarletorXliffFileSniffer());
			FilesController filesController = new FilesController(site.Wizard.NativeWindow, fileData, GlobalServices.MessageService, GlobalServices.ExceptionHandlingService, GlobalServices.JobService);
			FileExplorerViewModel fileExplorerViewModel = new FileExplorerViewModel(filesController)
			{
				IsAddFromMapFileAvailable = (base.Site.Data.Mode == BatchProcessingMode.Project),
				IsRemoveAllFromProjectAvailable = (base.Site.Data.Mode == BatchProcessingMode.Project)
			};
			_viewModel = new BilingualFilesViewModel(fileExplorerViewModel);
			_view = new BilingualFilesView
			{
				DataContext = _viewModel
			};
		}

		public override IWizardControl GetControl()
		{
			return _view;
		}

		/// <summary>
		/// Visibility is derived from the task templates rather than stored, so setting it throws.
		/// </summary>
		public override bool Available
		{
			get
			{
				return ApplyingPerfectMatch;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public override bool OnNext()
		{
			bool isProject = Site.Data.Mode == BatchProcessingMode.Project;

			// If no selected file is a target file (all are source files, or nothing is selected),
			// there is nothing to check and the wizard moves on.
			var translatableFiles = Array.Find(Site.Data.SelectedTranslatableFiles, tf => !tf.IsSource);
			if (translatableFiles == null) return true;

			// A file counts when a reference file for its own language exists. Files linked to a
			// source file look it up on that source file, others on themselves.
			var files = Array.FindAll(Site.Data.SelectedTranslatableFiles, tf =>
			{
				var result = false;
				if (tf.SourceLanguageFile != null)
				{
					result = tf.SourceLanguageFile.GetBilingualReferenceFile(tf.Language) != null;
				}
				else
				{
					result = tf.GetBilingualReferenceFile(tf.Language) != null;
				}
				return result;
			});

			// When perfect match is the only task, at least one reference file is required, and
			// the message is worded for project or file mode.
			if (ApplyingPerfectMatchOnly && files.Length == 0)
			{
				GlobalServices.MessageService.ShowError(isProject ? StringResources.BatchProcessingWizard_BilingualFilesWizardPage_Project_NoBilingualFilesSelected : StringResources.BatchProcessingWizard_BilingualFilesWizardPage_File_NoBilingualFilesSelected);
				return false;
			}

			// A partial set is accepted once the user confirms; answering No keeps the wizard on
			// this page.
			if (files.Length < Site.Data.SelectedTranslatableFiles.Length)
			{
				var result = GlobalServices.MessageService.AskYesNoQuestion(StringResources.BatchProcessingWizard_BilingualFilesWizardPage_MissingBilingualFiles);
				if (result == Buttons.No) return false;
			}

			return true;
		}

		public override void OnShow(bool first, bool back)
		{
			// Project and file list are set on the first show only, while data is reloaded on
			// every forward show but not when returning from a later page.
			if (first)
			{
				_viewModel.Project = Site.Data.Project;
				_viewModel.ProjectTranslatableFiles = Site.Data.TranslatableFiles.ToList();
			}
			if (!back)
			{
				_viewModel.LoadData(first, Site.Data.SelectedTranslatableFiles.ToList());
			}
		}

		public override void Dispose()
		{
			if(_view != null)
				_view.Dispose();
		}

		/// <summary>
		/// True when every template is perfect match, including an empty list, because Array.Find
		/// then finds no other id.
		/// </summary>
		private bool ApplyingPerfectMatchOnly
		{
			get
			{
				var templates = GetTaskTemplates();
				if (templates == null) return false;
				return Array.Find(templates, template => template.Id != "Garletor.ProjectApi.AutomaticTasks.PerfectMatch") == null;
			}
		}

		private bool ApplyingPerfectMatch
		{
			get
			{
				var templates = GetTaskTemplates();
				if (templates == null) return false;
				return Array.Find(templates, template => template.Id == "Garletor.ProjectApi.AutomaticTasks.PerfectMatch") != null;
			}
		}

		/// <summary>
		/// A complex template yields its subtasks and a plain one a one-element array; null means
		/// there is no site or no template.
		/// </summary>
		private ITaskTemplate[] GetTaskTemplates()
		{
			if (Site == null || Site.Data.TaskTemplate == null)
				return null;
			
			if(Site.Data.TaskTemplate is IComplexTaskTemplate complexTemplate)
			{
				return complexTemplate.SubTaskTemplates;
			}
			return new[] { Site.Data.TaskTemplate };
		}
		#endregion
	}
}
