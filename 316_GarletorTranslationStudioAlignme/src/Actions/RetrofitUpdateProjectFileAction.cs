/*
 * Schedules a job that updates the project's bilingual file from the active retrofit session. It
 * first checks that the session has a retrofit package and that the package's bilingual file
 * exists on disk. If either check fails, it returns silently or shows an error. The action is
 * enabled while the retrofit-mode condition holds.
 */
using System.IO;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Updates the project's bilingual file from the active retrofit session, in a background job; enabled while a
	/// retrofit session is active.
	/// </summary>
	internal class RetrofitUpdateProjectFileAction : AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IJobService _jobService;
		private readonly IMessageService _messageService;
		private readonly IActiveAlignmentSessionInRetrofitModeCondition _condition;

		public RetrofitUpdateProjectFileAction(IAlignmentEditorService alignmentEditorService, IJobService jobService, IMessageService messageService,
			IActiveAlignmentSessionInRetrofitModeCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_jobService = jobService;
			_messageService = messageService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Enabled follows the retrofit-mode condition from initialization onward.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			IAlignmentSession session = _alignmentEditorService.ActiveAlignmentSession;
			// With no session or no retrofit package there is nothing to update, and no message is
			// shown.
			if (session == null || session.GarletorRetrofitPackage == null)
			{
				return;
			}
			string bilingualFilePath = session.GarletorRetrofitPackage.BilingualFilePath;
			// A null or empty path and a path to a file that is not there both show the not-found
			// error. The path is formatted into that message, and string.Format renders a null
			// path as empty text.
			if (string.IsNullOrEmpty(bilingualFilePath) || !File.Exists(bilingualFilePath))
			{
				_messageService.ShowError(string.Format(StringResources.RetrofitUpdateProjectFileAction_ProjectFileNotFound, bilingualFilePath));
				return;
			}
			_jobService.ScheduleJob(new RetrofitUpdateProjectFileJobRequest(session, _alignmentEditorService));
		}
	}
}
