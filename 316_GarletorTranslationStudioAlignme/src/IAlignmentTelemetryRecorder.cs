/*
 * Declares recording hooks for three editor actions: GoTo navigation, segment splitting and
 * segment insertion. The last two also take a flag that marks undo.
 */
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Core.Processing.Alignment.Compression;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	public interface IAlignmentTelemetryRecorder
	{
		void RecordGoToAction(GoToAlignmentEvent goToEvent);
		void RecordSegmentSplitAction(bool isUndo);
		void RecordInsertSegmentAction(bool insertBefore, bool isUndo);
	}
}
