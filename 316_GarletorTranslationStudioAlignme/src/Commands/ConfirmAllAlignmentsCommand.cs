using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	/// <summary>
	/// Undoable confirm or reject of every alignment; undo gives the alignments that did not hold
	/// the new flag before Do their earlier flag back.
	/// </summary>
	public class ConfirmAllAlignmentsCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentModel _alignmentModel;
		private readonly bool _alignmentConfirmation;
		private List<AlignmentData> _changedAlignments;

		public Action AfterCommandExecuted { get; set; }

		public ConfirmAllAlignmentsCommand(AlignmentModel alignmentModel, bool alignmentConfirmation)
			: base(alignmentConfirmation ? StringResources.ConfirmAllAlignmentsCommand_Name : StringResources.RejectAllAlignmentsCommand_Name)
		{
			_alignmentModel = alignmentModel;
			_alignmentConfirmation = alignmentConfirmation;
		}

		public override void Do()
		{
			_changedAlignments = _alignmentModel.Alignments.Where(a => a.Confirmed != _alignmentConfirmation).ToList();
			_alignmentModel.SetConfirmationOnAllAlignments(_alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}

		public override void Undo()
		{
			// Only the alignments that did not hold the new value before Do get the opposite value back.
			_alignmentModel.SetConfirmationOnAlignments(_changedAlignments, !_alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}
	}
}
