/*
 * Shared base for the package wizards' file pages: it holds the file items, the select and
 * deselect commands, and the message state bound by the view. Assigning WizardData runs the
 * subclass's InitializeFiles and then UpdateMessage, so subclasses build the list and message only
 * once data arrives.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageFilesControl
{
	public abstract class BasePackageFilesViewModel<TWizardData> : ViewModelBase
	{
		private TWizardData _wizardData;

		public IProject Project { get; }

		public ObservableCollection<IWizardFileItem> ProjectFiles { get; }

		public ICommand SelectAllCommand { get; }
		public ICommand DeselectAllCommand { get; }

		public TWizardData WizardData
		{
			get
			{
				return _wizardData;
			}
			set
			{
				_wizardData = value;
				// ProjectFiles is not cleared first, so items are appended to whatever the list
				// already holds.
				InitializeFiles();
				// Runs after InitializeFiles so message logic sees the data that was just
				// assigned.
				UpdateMessage();
			}
		}

		public DataGridCellInfo CurrentCell
		{
			get => Get(()=>CurrentCell);
			set
			{
				Set(()=>CurrentCell, value);
				// Acts only on a valid cell in the FileName column holding a wizard file item. It
				// reads that property by reflection and copies its text into the item's
				// SelectedCellString.
				if (CurrentCell.IsValid &&
					CurrentCell.Item is IWizardFileItem item &&
					value.Column?.SortMemberPath is string memberPath &&
					!string.IsNullOrEmpty(memberPath) &&
					memberPath == "FileName" &&
					item.GetType().GetProperty(memberPath).GetValue(item) is object currentValue &&
					currentValue != null)
				{
					item.SelectedCellString = currentValue.ToString();
				}
			}
		}

		public bool IsServerColumnVisible => Project.IsPublished;

		public bool IsWarningVisible
		{
			get => Get(() => IsWarningVisible);
			set => Set(() => IsWarningVisible, value);
		}

		public bool IsErrorVisible
		{
			get => Get(() => IsErrorVisible);
			set => Set(() => IsErrorVisible, value);
		}

		[DependsUpon(nameof(IsWarningVisible))]
		[DependsUpon(nameof(IsErrorVisible))]
		public bool IsMessageVisible => IsErrorVisible || IsWarningVisible;

		public string Message
		{
			get => Get(()=>Message);
			set => Set(()=>Message, value);
		}

		protected BasePackageFilesViewModel(IProject project)
		{
			Project = project;
			ProjectFiles = new ObservableCollection<IWizardFileItem>();
			SelectAllCommand = new RelayCommand(() => SelectAllFiles());
			DeselectAllCommand = new RelayCommand(() => DeselectAllFiles());
		}

		protected void SelectAllFiles()
		{
			foreach (var item in ProjectFiles)
			{
				// Items with selection disabled stay unchanged, so Select All skips them.
				if (!item.IsSelectionEnabled)
				{
					continue;
				}

				item.IsSelected = true;
			}
		}

		protected void DeselectAllFiles()
		{
			foreach (var item in ProjectFiles)
			{
				// Deselect clears every item, including those whose selection is disabled.
				item.IsSelected = false;
			}
		}

		protected abstract void InitializeFiles();

		protected abstract void UpdateMessage();
	}
}
