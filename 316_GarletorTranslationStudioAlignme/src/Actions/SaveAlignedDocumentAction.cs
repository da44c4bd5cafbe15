/*
 * Asks the user for a file name and schedules a job that writes the active alignment session's
 * pairs to that file. The dialog opens in the folder of the session's alignment file and proposes
 * that file's name with the extension taken from the resources. The action is enabled while the
 * alignment-mode condition holds.
 */
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Saves the aligned pairs of the active alignment as a bilingual file the user names, in a background job.
	/// </summary>
	internal class SaveAlignedDocumentAction : AbstractAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IJobService _jobService;
		private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		public SaveAlignedDocumentAction(IStudioWindow studioWindow, IAlignmentEditorService alignmentEditorService, IJobService jobService,
			IActiveAlignmentSessionInAlignmentModeCondition condition)
		{
			_studioWindow = studioWindow;
			_alignmentEditorService = alignmentEditorService;
			_jobService = jobService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		/// <summary>
		/// The pairs are written as the package holds them, so the alignment is saved first when it has changes.
		/// </summary>
		public override void Execute()
		{
			IAlignmentSession session = _alignmentEditorService.ActiveAlignmentSession;
			// Without a session or its align package there is nothing to write, so no dialog
			// opens.
			if (session == null || session.GarletorAlignPackage == null)
			{
				return;
			}
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = StringResources.SaveGarletorXliffExtensionTitle;
				dialog.Filter = StringResources.GarletorXliffExtensionFilter;
				dialog.DefaultExt = StringResources.GarletorXliffExtension;
				dialog.InitialDirectory = Path.GetDirectoryName(session.GarletorAlignFilePath);
				// For an alignment file named pair.old, the proposed name is "pair" followed by
				// the resource extension, so the old extension is replaced rather than kept.
				dialog.FileName = Path.GetFileNameWithoutExtension(session.GarletorAlignFilePath) + StringResources.GarletorXliffExtension;
				// Cancelling the dialog leaves the session and its package untouched.
				if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) != DialogResult.OK)
				{
					return;
				}
				// Only a dirty document refreshes the package, copying in the session's alignment
				// list and a paragraph unit rebuilt from the document. A clean document is written
				// from the package as it already is.
				if (session.Document != null && session.Document.IsDirty)
				{
					session.GarletorAlignPackage.Alignments = session.AlignmentList;
					session.GarletorAlignPackage.ParagraphUnit = AlignmentHelper.GetParagraphUnitFromBilingualDocument(session.Document);
				}
				_jobService.ScheduleJob(new SaveAlignmentGarletorXliffFileJobRequest(session, dialog.FileName, _alignmentEditorService));
			}
		}
	}
}
