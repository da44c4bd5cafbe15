/*
 * Removes every alignment from the model as an undoable command, keeping the removed list so Undo
 * can restore it.
 */
using System;
using System.Collections.Generic;

using Garletor.DesktopEditor.EditorApi.Implementation;

using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.Commands
{
	public class RemoveAllAlignmentsCommand : AbstractCollectiveUndoCommand
	{
		private readonly AlignmentModel _alignmentModel;
		private List<AlignmentData> _removedAlignments;

		public Action AfterCommandExecuted { get; set; }

		public RemoveAllAlignmentsCommand(AlignmentModel alignmentModel)
			: base(StringResources.RemoveAllAlignmentsCommand_Name)
		{
			_alignmentModel = alignmentModel;
		}

		public override void Do()
		{
			_removedAlignments = _alignmentModel.RemoveAllAlignments();
			AfterCommandExecuted?.Invoke();
		}

		public override void Undo()
		{
			// The model is cleared before the list captured by Do is added back; Do must have run
			// first, or _removedAlignments is null.
			_alignmentModel.ClearAlignments();
			_alignmentModel.AddAlignments(_removedAlignments);
			AfterCommandExecuted?.Invoke();
		}
	}
}
