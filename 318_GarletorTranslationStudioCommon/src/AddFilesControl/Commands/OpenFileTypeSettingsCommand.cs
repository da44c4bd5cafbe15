/*
 * Lets the new project wizard edit its project's file type settings, then finds the target
 * languages that the dialog added. It reads the list before the dialog shows and again after it
 * closes. Only a non-empty difference is published, as an UpdatedProjectTargetLanguagesEvent, for
 * listeners elsewhere to react to.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
	/// <summary>
	/// Opens the file types settings of the new project wizard's project, over the wizard; the target languages added
	/// in it are published when it closes, as the project settings dialog does.
	/// </summary>
	public class OpenFileTypeSettingsCommand : ICommand
	{
		private readonly IWin32Window _owner;
		private readonly IProjectWizardData _projectWizardData;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly IEventAggregator _eventAggregator;

		public OpenFileTypeSettingsCommand(IWin32Window owner, IProjectWizardData projectWizardData, IProjectSettingsDialogBuilder projectSettingsDialogBuilder, IEventAggregator eventAggregator)
		{
			_owner = owner;
			_projectWizardData = projectWizardData;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_eventAggregator = eventAggregator;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// The wizard's project is null until the wizard has made it, and Execute reads it
			// without checking, so Execute is only to run when this returns true.
			return _projectWizardData.Project != null;
		}

		public void Execute(object parameter)
		{
			// This must be read before the dialog opens, because the dialog can change the
			// project's target languages, and the added ones are found by comparing against this
			// list.
			var oldTargetLanguages = _projectWizardData.Project.TargetLanguages;
			using (var dialog = _projectSettingsDialogBuilder.CreateProjectSettingsFileTypesDialog(_projectWizardData.Project))
			{
				dialog.ShowDialog(_owner);
			}
			// Except keeps only languages missing from the old list and drops duplicates: old {de,
			// fr} and new {de, fr, es} give {es}. Languages the dialog removed are not reported.
			var addedTargetLanguages = _projectWizardData.Project.TargetLanguages.Except(oldTargetLanguages).ToList();
			if (addedTargetLanguages.Count > 0)
			{
				_eventAggregator.Publish(new UpdatedProjectTargetLanguagesEvent { AddedTargetLanguages = addedTargetLanguages });
			}
		}
	}
}
