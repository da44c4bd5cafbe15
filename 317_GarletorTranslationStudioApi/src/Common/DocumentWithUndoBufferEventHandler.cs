/*
 * The callback type for undo buffer changes; it receives the editable object whose buffer changed.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public delegate void DocumentWithUndoBufferEventHandler(IEditableWithUndoBuffer editable);
}
