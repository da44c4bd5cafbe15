/*
 * View model for the file-selection page of the project package creation wizard. Each forward
 * visit rebuilds ProjectFiles from the shared wizard model, wrapping every file with a selection
 * strategy bound to that model, and sets a warning for published projects. Commands select,
 * deselect or toggle rows, and the grid's CurrentCell and SelectedFiles bindings drive the
 * cell-text and space-key behaviour. Submit hands the ticked files back to the wizard model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	public class ProjectPackageFilesViewModel : AbstractWizardPageViewModel<ICreateProjectPackageWizardData>
	{
		#region Data model

		private readonly IMessageService _messageService;

		public ProjectPackageFilesViewModel(IMessageService messageService, IIconsProvider iconsProvider) : base()
		{
			PageTitle = StringResources.CreateProjectPackageWizard_FileSelectionPage_Title;
			PageDescription = StringResources.CreateProjectPackageWizard_FileSelectionPage_SubTitle;
			// The icon is looked up by the action name string and cast to ImageSource.
			Icon = (ImageSource)iconsProvider.PackageIcons[ActionNames.PackageProject.ToString()];

            ProjectFiles = new ObservableCollection<IWizardFileItem>();

			SelectAllCommand = new RelayCommand(() => SelectAllFiles());
		    DeselectAllCommand = new RelayCommand(() => DeselectAllFiles());
		    SpacePressedCommand = new RelayCommand(SpacePressed);
		    _messageService = messageService;
		}

		public ObservableCollection<IWizardFileItem> ProjectFiles { get; set; }
        /// <summary>
        /// Set from the view's grid selection; SpacePressed casts every element to IWizardFileItem.
        /// </summary>
        public IEnumerable SelectedFiles { get; set; }

		public System.Windows.Input.ICommand SelectAllCommand { get; }
		public System.Windows.Input.ICommand DeselectAllCommand { get; }
		public System.Windows.Input.ICommand SpacePressedCommand
        {
		    get; set;
		}

		public System.Windows.Controls.DataGridCellInfo CurrentCell
		{
			get
			{
				return Get(() => CurrentCell);
			}
			set
			{
				// The new cell is stored before it is inspected, so the binding updates even when
				// the early returns below are taken.
				Set(() => CurrentCell, value);
				var file = CurrentCell.IsValid ? CurrentCell.Item as IWizardFileItem : null;
				var columnBindingName = value.Column?.SortMemberPath;
				// Only a valid cell in the column whose SortMemberPath equals "FileName" goes on;
				// any other column leaves SelectedCellString as it was.
				if (file == null || string.IsNullOrEmpty(columnBindingName) || columnBindingName != nameof(file.FileName))
				{
					return;
				}
				// Reads the property by reflection on the item's runtime type, so a missing
				// property or a null value both end here.
				var propVal = file.GetType().GetProperty(columnBindingName)?.GetValue(file);
				if (propVal == null)
				{
					return;
				}
				file.SelectedCellString = propVal.ToString();
			}
        }

        public bool IsServerColumnVisible => _model.Project.IsPublished;

        public bool IsWarningVisible
	    {
	        get { return Get(() => IsWarningVisible); }
	        set { Set(() => IsWarningVisible, value); }
	    }

        /// <summary>
        /// Raises change notification for IsMessageVisible whenever IsWarningVisible changes.
        /// </summary>
        [DependsUpon("IsWarningVisible")]
	    public bool IsMessageVisible => IsWarningVisible;

	    public string Message
	    {
	        get { return Get(() => Message); }
	        set { Set(() => Message, value); }
	    }

	    public string TaskColumnName => StringResources.ProjectPackageFilesViewModel_SentTask;

	    public override string HelpId => "Create_Project_Package_Wizard_Select_Files";

	    #endregion

		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);
			// Only forward navigation rebuilds the list, so coming back from a later page keeps
			// the user's ticks.
			if (navigatesForward)
			{
				InitializeFiles();
				UpdateMessage();
			}
		}

		public override bool Submit()
		{
		    var selectedProjectFiles = ProjectFiles.Where(f => f.IsSelected)
		                                           .Select(f => f.ProjectFile)
		                                           .ToArray();
            // At least one selected file must be ILocalizableFile; a selection of only
            // non-localizable files, or none at all, shows an error and keeps the page open.
            if (Array.Find(selectedProjectFiles, file => file is ILocalizableFile) == null)
            {
                _messageService.ShowError(StringResources.CreateProjectPackageWizard_FilesWizardPage);
                return false;
            }

            // The wizard model is updated only once the check above has passed.
            _model.SelectedProjectFiles = selectedProjectFiles;

			return true;
		}

	    private void SpacePressed()
	    {
	        var selectedCells = SelectedFiles
	                                .Cast<IWizardFileItem>()
	                                .Where(f => f.IsSelectionEnabled);
	        foreach (var file in selectedCells)
	        {
	            file.IsSelected = !file.IsSelected;
	        }
	    }

	    private void InitializeFiles()
		{
		    var files = _model.ProjectFiles;
		    // Cleared first so a second forward visit does not add duplicates.
		    ProjectFiles.Clear();
		    foreach (var file in files)
			{
				ProjectFiles.Add(new WizardFileItem(file, new ProjectPackageFileSelectionStrategy(_model)));
			}
		}

        private void UpdateMessage()
        {
            // Reset first so a warning from an earlier visit does not linger.
            IsWarningVisible = false;

            if(_model.Project.IsPublished)
            {
                // Checked-out states are tested before cancelled ones, and "all" before "any", so
                // only one message shows; All is true on an empty list, so a published project
                // with no files gets the all-checked-out message.
                if(_model.ProjectFiles.All(pf => pf.CheckedOutToAnotherUser))
                {
                    Message = StringResources.CreateProjectPackage_AllFilesCheckedOutToSomeoneElse;
                    IsWarningVisible = true;
                }
                else if(_model.ProjectFiles.Any(pf => pf.CheckedOutToAnotherUser))
                {
                    Message = StringResources.CreateProjectPackage_SomeFilesCheckedOutToSomeoneElse;
                    IsWarningVisible = true;
                }
                else if(_model.ProjectFiles.All(pf => pf.IsCanceled))
                {
                    Message = StringResources.CreateProjectPackage_AllFilesCanceledOnTheServer;
                    IsWarningVisible = true;
                }
                else if(_model.ProjectFiles.Any(pf => pf.IsCanceled))
                {
                    Message = StringResources.CreateProjectPackage_SomeFilesCanceledOnTheServer;
                    IsWarningVisible = true;
                }
            }
        }

        private void SelectAllFiles()
        {
            foreach (var wizardFileItem in ProjectFiles)
            {
                // Select all skips disabled rows, while deselect below clears every row.
                if (wizardFileItem.IsSelectionEnabled)
                {
                    wizardFileItem.IsSelected = true;
                }
            }
        }

        private void DeselectAllFiles()
        {
            foreach (var wizardFileItem in ProjectFiles)
            {
                wizardFileItem.IsSelected = false;
            }
        }
    }
}
