/*
 * A Files-view action that changes the usage of the selected project files by running a named
 * project operation, then publishes an event that refreshes the folder tree. Its Enabled state
 * follows an injected condition: OnInit subscribes to the condition's change event and reads its
 * current value, and every later change reassigns Enabled. Execute checks the selection again,
 * refusing an empty selection and any translatable file that is merged or belongs to a merge.
 */
namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	using System.Linq;
	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Desktop.Platform.Extensions;
	using Garletor.Desktop.Platform.Services;
	using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
	using Garletor.FileTypeSupport.Framework.NativeApi;
	using Garletor.ProjectApi;
	using Garletor.TranslationStudio.Api.ProjectManagement.Events;

	internal class ChangeFileUsageAction : AbstractAction
	{
		private readonly ICanChangeFileTypeCondition _condition;
		private readonly IEventAggregator _eventAggregator;

		public ChangeFileUsageAction(ICanChangeFileTypeCondition condition, IEventAggregator eventAggregator)
		{
			_condition = condition;
			_eventAggregator = eventAggregator;
		}

		protected override void OnInit()
		{
			// Subscribing before reading the initial value means a change raised between the two
			// steps still updates Enabled.
			_condition.ValueChanged += _condition_ValueChanged;

			// Ask the condition what its initial value is to set the enabled state
			Enabled = _condition.Value;

			base.OnInit();
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			if (CanChangeFileType())
			{
				// The operation runs on the first file's project with the whole selection and true
				// as its arguments; CanChangeFileType has already refused an empty list, so index
				// 0 exists.
				var parameters = new object[] { _condition.Files, true };
				_condition.Files[0].Project.ExecuteOperation("ChangeProjectFileUsageOperation", parameters);
				_eventAggregator.Publish(new FolderTreeRefreshFoldersEvent());
			}
		}

		private bool CanChangeFileType()
		{
			if (_condition.Files.Any() == false)
			{
				return false;
			}

			// Files that are not ITranslatableFile are not checked, so a selection with no
			// translatable files returns true.
			foreach (IProjectFile projectFile in _condition.Files)
			{
				if (projectFile is ITranslatableFile file)
				{
					// Only allow file type changes if not a merged file
					if (file.MergedFile != null)
					{
						return false;
					}

					// A merged file itself is refused as well, not only the files that belong to
					// one.
					if (file is IMergedTranslatableFile)
					{
						return false;
					}
				}
			}
			return true;
		}

	}
}
