/*
 * Keeps Enabled in step with the active document condition. Execute opens the translatable file
 * settings dialog for the active document's first translatable file and saves that file's project
 * only when the dialog returns true.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Opens the settings dialog of the active document's file (its project's settings categories over the file's own
	/// settings); what the user confirms is saved with the file's project.
	/// </summary>
	internal class FileSettingsAction : AbstractAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IActiveDocumentCondition _condition;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;

		public FileSettingsAction(IStudioWindow studioWindow, IActiveDocumentCondition condition, IProjectSettingsDialogBuilder projectSettingsDialogBuilder)
		{
			_studioWindow = studioWindow;
			_condition = condition;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
		}

		protected override void OnInit()
		{
			base.OnInit();
			_condition.ValueChanged += _condition_ValueChanged;
			// Copies the current value, because the handler fires only when the value changes.
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// Only the first translatable file is used; with no active document or an empty file
			// list this gives null and the action does nothing.
			var translatableFile = _condition.ActiveDocument?.Descriptor.TranslatableFiles.FirstOrDefault();
			if (translatableFile == null)
			{
				return;
			}
			using (var dialog = _projectSettingsDialogBuilder.CreateTranslatableFileSettingsDialog(translatableFile))
			{
				// On a false result the project is not saved, and the using block disposes the
				// dialog in both cases.
				if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow))
				{
					translatableFile.Project.Save();
				}
			}
		}
	}
}
