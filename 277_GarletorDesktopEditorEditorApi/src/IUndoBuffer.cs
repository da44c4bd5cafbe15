using System;

namespace Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Models a buffer of undo and redo operations.
/// </summary>
public interface IUndoBuffer
{
    /// <summary>
    /// Raised when the content of the undo buffers changes either by adding new commands or undoing
    /// or redoing some.
    /// </summary>
    event EventHandler<UndoBufferContentChangedEventArgs> ContentChanged;

    /// <summary>
    /// Can at least one command be redone?
    /// </summary>
    bool CanRedo { get; }

    /// <summary>
    /// Can at least one command be undone?
    /// </summary>
    bool CanUndo { get; }
    /// <summary>
    /// Is the current operation sent by the source control?
    /// false => the target control is in charge.
    /// </summary>
    bool IsSource { get; set; }

    /// <summary>
    /// When performing an Undo operation, if the last operation is a composite operation will this setter return true if the last Undo operation was done by the source control.
    /// If the last operation is not a composite operation, the value is undefined.
    /// <seealso cref="UndoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    bool UndoOperationIsSource { get; }
    /// <summary>
    /// When performing a Redo operation, if the last operation is a composite operation will this setter return true if the last Redo operation was done by the source control.
    /// If the last operation is not a composite operation, the value is undefined.
    /// <seealso cref="RedoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    bool RedoOperationIsSource { get; }

    /// <summary>
    /// When performing an Undo operation, if the last operation is a composite operation will this setter return the name of the last Undo operation.
    /// If the last operation is not a composite operation, the value is undefined.
    /// <seealso cref="UndoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    string UndoOperationName { get; }

    /// <summary>
    /// When performing a Redo operation, if the last operation is a composite operation will this setter return the name of the last Redo operation.
    /// If the last operation is not a composite operation, the value is undefined.
    /// <seealso cref="RedoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    string RedoOperationName { get; }

    /// <summary>
    /// Use only in case of a composite operation to get the names of the undo operations.
    /// <seealso cref="UndoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    string[] UndoOperationNames { get; }

    /// <summary>
    /// Use only in case of a composite operation to get the names of the redo operations.
    /// <seealso cref="RedoMultiple"/>
    /// <seealso cref="ICompositeOperation"/>
    /// </summary>
    string[] RedoOperationNames { get; }

    /// <summary>
    /// How many commands are in the buffer?
    /// </summary>
    long Count { get; }

    /// <summary>
    /// How many of the commands in the buffer have already been undone?
    /// When the client performs an undo, the pointer then moves from the end of the commands list
    /// towards the beginning as further undos are done or redos are done.
    /// </summary>
    long UndoOperationCount { get; }

    /// <summary>
    /// How many of the commands in the buffer have already been redone?
    /// When the client performs an redo, the pointer then moves from the end of the commands list
    /// towards the beginning as further redos are done or undos are done.
    /// </summary>
    long RedoOperationCount { get; }

    /// <summary>
    /// True if the composite operation should be aborted. Is set as soon as the composite operation is terminated successfully or not.
    /// </summary>
    bool IsAbortingCompositeOperation { get; }

    /// <summary>
    /// Description of why the composite operation is aborting. Can some times be null.
    /// </summary>
    string AbortMessage { get; }

    /// <summary>
    /// Investigates if the undo buffer is currently in either an undo or redo operation.
    ///
    /// This is usable to avoid recasting certain operations. Consider these three methods:
    ///
    /// - AddCommand
    /// - FundamentalSpanChanged
    /// - FundamentalDocumentChanged
    ///
    /// ...all are open to invocation during an undo or a redo. None of them should ever execute
    /// command additions during an undo or an executing redo (which must result in a strict
    /// correspondence between the command added in the do and the command added into the undone
    /// source document). Some of them reset all concepts of formatting, meaning they may reset span
    /// A and B characteristics (and thereby throw the opertions buffers out of sync).
    /// </summary>
    bool IsCurrentlyOperating { get; }

    /// <summary>
    /// Records a command that has already been carried out; per IsCurrentlyOperating, this must not
    /// be called during an undo or redo.
    /// </summary>
    void AddCommand(IUndoCommand command);
    /// <summary>
    /// Starts a common composite operation under the given name; EndCommonCompositeOperation closes
    /// it.
    /// </summary>
    void BeginCommonCompositeOperation(string operationName);
    /// <summary>
    /// Closes the operation opened by BeginCommonCompositeOperation.
    /// </summary>
    void EndCommonCompositeOperation();

    /// <summary>
    /// A composite operation is a sequence of operations defined by the client that should be performed together
    /// and aborted if one fails.
    /// </summary>
    /// <param name="operationName">The name of the composite operation</param>
    void BeginCompositeOperation(string operationName);

    /// <summary>
    /// Opens a composite operation that joins onto the last recorded operation, so one undo removes
    /// both.
    /// </summary>
    void BeginCompositeOperationExtendingLastOperation(string commandName);
    /// <summary>
    /// Closes a composite opened by either Begin method; AbortCompositeOperation is the rollback
    /// path.
    /// </summary>
    void EndCompositeOperation();

    /// <summary>
    /// Aborts the current composite operation, in the process rolling back any changes made to the document.
    /// </summary>
    /// <param name="message"></param>
    void AbortCompositeOperation(string message);

    /// <summary>
    /// Clears the undo buffer of all operations.
    /// </summary>
    void Flush();

    /// <summary>
    /// Undo multiple operations at one time, as determined by some count.
    /// </summary>
    /// <param name="count">The number of operations to undo</param>
    void UndoMultiple(long count);

    /// <summary>
    /// Redo multiple operations at one time, as determined by some count.
    /// </summary>
    /// <param name="count">The number of operations to redo</param>
    void RedoMultiple(long count);
}
