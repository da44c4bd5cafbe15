using System;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
	/// <summary>
	/// Opens the file types settings of the new project wizard's project, over the wizard.
	/// </summary>
	public class OpenFileTypeSettingsCommand : ICommand
	{
		private readonly IWin32Window _owner;
		private readonly IProjectWizardData _projectWizardData;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;

		public OpenFileTypeSettingsCommand(IWin32Window owner, IProjectWizardData projectWizardData, IProjectSettingsDialogBuilder projectSettingsDialogBuilder)
		{
			_owner = owner;
			_projectWizardData = projectWizardData;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return _projectWizardData.Project != null;
		}

		public void Execute(object parameter)
		{
			using (var dialog = _projectSettingsDialogBuilder.CreateProjectSettingsFileTypesDialog(_projectWizardData.Project))
			{
				dialog.ShowDialog(_owner);
			}
		}
	}
}
