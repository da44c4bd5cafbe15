/*
 * Declares an undo buffer. Commands are added one at a time, or grouped between
 * BeginCompositeCommand and EndCompositeCommand; a group can also extend the last command.
 * Commands are undone or redone one or several at a time, and names and counts are exposed for
 * menus. UndoBufferChanged reports each change.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IEditableWithUndoBuffer
	{
		event DocumentWithUndoBufferEventHandler UndoBufferChanged;

		void AddCommand(IUndoCommand command);
		void BeginCompositeCommand(string commandName);
		void BeginCompositeCommandExtendingLastCommand(string commandName);
		void EndCompositeCommand();
		bool CanUndo { get; }
		bool CanRedo { get; }
		string UndoOperationName { get; }
		string RedoOperationName { get; }
		void Undo();
		void Redo();
		int UndoOperationCount { get; }
		string[] UndoOperationNames { get; }
		string[] RedoOperationNames { get; }
		int RedoOperationCount { get; }
		void UndoMultiple(int count);
		void RedoMultiple(int count);
	}
}
