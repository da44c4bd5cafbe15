namespace Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Base command type used in undo buffer implementation.
///
/// This interface points to an object responsible for
/// performing and recording a document editing step.
/// </summary>
public interface IUndoCommand
{
    /// <summary>
    /// The name of the command, reported through UndoOperationName and RedoOperationName.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Is the command from the source control or the target control?
    /// </summary>
    bool IsSource { get; set; }
}
