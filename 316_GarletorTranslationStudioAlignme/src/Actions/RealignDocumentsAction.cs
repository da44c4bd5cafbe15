/*
 * Schedules a background realignment job for the active alignment session once it has checked that
 * a session exists and has a view part. Ctrl+Shift+R runs the action, which is enabled only while
 * the alignment-mode condition holds.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Aligns the active session's documents anew around the confirmed alignments, in a background job.
	/// </summary>
	[Shortcut(Keys.Control | Keys.Shift | Keys.R)]
	internal class RealignDocumentsAction : AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IJobService _jobService;
		private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		public RealignDocumentsAction(IAlignmentEditorService alignmentEditorService, IJobService jobService, IActiveAlignmentSessionInAlignmentModeCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_jobService = jobService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Enabled starts from the condition's current value and then follows every change the
			// condition raises.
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
			// With no session, or with a session that has no view part, the action returns without
			// scheduling a job.
			if (session == null || session.ViewPart == null)
			{
				return;
			}
			_jobService.ScheduleJob(new RealignJobRequest(session, _alignmentEditorService));
		}
	}
}
