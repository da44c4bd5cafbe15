/*
 * Confirms or rejects a fixed set of alignments as one undoable command, named after which of the
 * two it does; each step ends by calling AfterCommandExecuted.
 */
using System;
using System.Collections.Generic;

using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	public class ConfirmAlignmentCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentModel _alignmentModel;
		private readonly bool _alignmentConfirmation;
		private readonly IEnumerable<AlignmentData> _selectedAlignments;

		public Action AfterCommandExecuted { get; set; }

		public ConfirmAlignmentCommand(AlignmentModel alignmentModel, bool alignmentConfirmation, IEnumerable<AlignmentData> selectedAlignments)
			: base(alignmentConfirmation ? StringResources.ConfirmAlignmentCommand_Name : StringResources.RejectAlignmentCommand_Name)
		{
			_alignmentModel = alignmentModel;
			_alignmentConfirmation = alignmentConfirmation;
			_selectedAlignments = selectedAlignments;
		}

		public override void Do()
		{
			_alignmentModel.SetConfirmationOnAlignments(_selectedAlignments, _alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}

		public override void Undo()
		{
			// Undo writes the opposite flag to every selected alignment; for a confirm command,
			// all selected alignments end up unconfirmed.
			_alignmentModel.SetConfirmationOnAlignments(_selectedAlignments, !_alignmentConfirmation);
			AfterCommandExecuted?.Invoke();
		}
	}
}
