/*
 * Backs the change-file-usage dialog with one check flag per file role. The constructor derives
 * the role the files share, pre-checks that role's flag, and CanFinish stays false until the
 * selection differs from it. OkCommand only sets DialogResult on the window that SetWindow
 * supplied earlier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
	public class ChangeFileTypeViewModel : ViewModelBase, IChangeFileTypeViewModel
	{
		/// <summary>
		/// Keeps the FileRole default when the list is empty, and becomes FileRole.None when the
		/// files disagree on their role.
		/// </summary>
		private FileRole _initialFileRole;
		private System.Windows.Window _window;

		public ChangeFileTypeViewModel(List<IProjectFile> projectFiles, bool isLocalizableAvailable, ICommand helpCommand)
		{
			SaveInitialFileRole(projectFiles);
			CheckFileRole();

			IsLocalizableAvailable = isLocalizableAvailable;

			OkCommand = new RelayCommand(OnOkCommand);
			HelpCommand = helpCommand;
		}

		public string InfoText
		{
			get { return StringResources.ChangeFileUsageDialog_InfoText; }
		}

		public string Title
		{
			get { return StringResources.ChangeFileUsageDialog_Title; }
		}

		public string TranslatableText
		{
			get { return StringResources.FileRole_Translatable; }
		}


		public string LocalizableText
		{
			get { return StringResources.FileRole_Localizable; }
		}

		public string ReferenceText
		{
			get { return StringResources.FileRole_Reference; }
		}

		public bool IsTranslatableChecked
		{
			get { return Get(() => IsTranslatableChecked); }
			set { Set(() => IsTranslatableChecked, value); }
		}

		public bool IsLocalizableAvailable { get; private set; }

		public bool IsLocalizableChecked
		{
			get { return Get(() => IsLocalizableChecked); }
			set { Set(() => IsLocalizableChecked, value); }
		}

		public bool IsReferenceChecked
		{
			get { return Get(() => IsReferenceChecked); }
			set { Set(() => IsReferenceChecked, value); }
		}

		public string HelpId
		{
			get { return "Change_File_Usage"; }
		}

		/// <summary>
		/// Ties CanFinish to each of the three flags it is computed from.
		/// </summary>
		[DependsUpon("IsTranslatableChecked")]
		[DependsUpon("IsLocalizableChecked")]
		[DependsUpon("IsReferenceChecked")]
		public bool CanFinish
		{
			get { return !SelectedFileRole.Equals(_initialFileRole); }
		}

		public ICommand OkCommand { get; }

		public ICommand HelpCommand { get; }

		/// <summary>
		/// Flags are checked in priority order, so Translatable wins if several are true. With none
		/// checked this returns FileRole.None, which matches the initial role of mixed files and
		/// keeps CanFinish false.
		/// </summary>
		public FileRole SelectedFileRole
		{
			get
			{
				if (IsTranslatableChecked) return FileRole.Translatable;
				if (IsLocalizableChecked) return FileRole.Localizable;
				if (IsReferenceChecked) return FileRole.Reference;
				return FileRole.None;
			}
		}

		public void SetWindow(System.Windows.Window window)
		{
			_window = window;
		}

		private void OnOkCommand()
		{
			// Requires SetWindow to have run first; the dialog's SetData does this.
			_window.DialogResult = true;
		}

		private void CheckFileRole()
		{
			switch (_initialFileRole)
			{
				case FileRole.Translatable:
					IsTranslatableChecked = true;
					break;
				case FileRole.Localizable:
					IsLocalizableChecked = true;
					break;
				case FileRole.Reference:
					IsReferenceChecked = true;
					break;
				// Mixed or unset roles leave every option unchecked.
				default:
					IsTranslatableChecked = false;
					IsLocalizableChecked = false;
					IsReferenceChecked = false;
					break;
			}
		}

		private void SaveInitialFileRole(List<IProjectFile> projectFiles)
		{
			// An empty list returns early, leaving the initial role at its default.
			if (projectFiles == null) throw new ArgumentNullException("Files");
			if (projectFiles.Count == 0) return;

			FileRole? fileRole = null;
			// Example: roles Translatable, Translatable, Reference give None. Once the role is
			// None, each later file also yields None, whatever its own role.
			foreach (var file in projectFiles)
			{
				if (!fileRole.HasValue)
				{
					fileRole = file.FileRole;
				}
				else if (fileRole.Value != file.FileRole)
				{
					fileRole = FileRole.None;
				}
			}

			_initialFileRole = fileRole.Value;
		}
	}
}
