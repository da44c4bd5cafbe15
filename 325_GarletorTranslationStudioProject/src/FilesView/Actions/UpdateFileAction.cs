using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Asks the folder tree to update the translatable file selected with a new version the user picks; enabled while
	/// a single translatable file is selected.
	/// </summary>
	internal class UpdateFileAction : AbstractAction
	{
		private readonly ISelectedSingleTranslatableFileCondition _condition;
		private readonly IEventAggregator _eventAggregator;

		public UpdateFileAction(ISelectedSingleTranslatableFileCondition condition, IEventAggregator eventAggregator)
		{
			_condition = condition;
			_eventAggregator = eventAggregator;
		}

		protected override void OnInit()
		{
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
			base.OnInit();
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new UpdateSingleFileEvent((ITranslatableFile)_condition.Files[0]));
		}
	}
}
