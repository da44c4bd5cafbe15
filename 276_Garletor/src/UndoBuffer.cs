using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

/// <summary>
/// The undo history of a document (shared by a bilingual document's source and target). Each entry is one
/// operation the user sees by name: a single command, or the commands added between the start and end of a
/// composite operation. Undo takes an operation's commands back in reverse order; Redo does them again.
/// </summary>
internal class UndoBuffer : IUndoBuffer
{
    private readonly List<Operation> _UndoOperations = new List<Operation>();
    private readonly List<Operation> _RedoOperations = new List<Operation>();
    private Operation _OpenOperation;
    private int _CompositeDepth;
    private bool _IsAbortingCompositeOperation;
    private string _AbortMessage;
    private bool _IsCurrentlyOperating;
    private bool _IsUndoing;
    private bool _IsRedoing;

    public event EventHandler<UndoBufferContentChangedEventArgs> ContentChanged;

    public bool CanUndo
    {
        get { return _UndoOperations.Count > 0 && !_IsCurrentlyOperating; }
    }

    public bool CanRedo
    {
        get { return _RedoOperations.Count > 0 && !_IsCurrentlyOperating; }
    }

    /// <summary>
    /// Whether the commands now added come from the source side.
    /// </summary>
    public bool IsSource { get; set; }

    public bool UndoOperationIsSource
    {
        get { return _UndoOperations.Count > 0 && Last(_UndoOperations).IsSource; }
    }

    public bool RedoOperationIsSource
    {
        get { return _RedoOperations.Count > 0 && Last(_RedoOperations).IsSource; }
    }

    public string UndoOperationName
    {
        get { return _UndoOperations.Count > 0 ? Last(_UndoOperations).Name : null; }
    }

    public string RedoOperationName
    {
        get { return _RedoOperations.Count > 0 ? Last(_RedoOperations).Name : null; }
    }

    /// <summary>
    /// The names of the operations that can be undone, the next one first.
    /// </summary>
    public string[] UndoOperationNames
    {
        get { return NamesNewestFirst(_UndoOperations); }
    }

    public string[] RedoOperationNames
    {
        get { return NamesNewestFirst(_RedoOperations); }
    }

    public long Count
    {
        get { return _UndoOperations.Count + _RedoOperations.Count; }
    }

    public long UndoOperationCount
    {
        get { return _UndoOperations.Count; }
    }

    public long RedoOperationCount
    {
        get { return _RedoOperations.Count; }
    }

    public bool IsAbortingCompositeOperation
    {
        get { return _IsAbortingCompositeOperation; }
    }

    public string AbortMessage
    {
        get { return _AbortMessage; }
    }

    public bool IsCurrentlyOperating
    {
        get { return _IsCurrentlyOperating; }
    }

    /// <summary>
    /// True while an operation is being undone.
    /// </summary>
    internal bool IsUndoing
    {
        get { return _IsUndoing; }
    }

    /// <summary>
    /// True while an operation is being redone.
    /// </summary>
    internal bool IsRedoing
    {
        get { return _IsRedoing; }
    }

    /// <summary>
    /// Adds a command that has been done: to the open composite operation, or as an operation of its own. What
    /// was undone can no longer be redone.
    /// </summary>
    public void AddCommand(IUndoCommand command)
    {
        if (_IsCurrentlyOperating)
        {
            return;
        }
        if (_OpenOperation != null)
        {
            _OpenOperation.Commands.Add(command);
            return;
        }
        Operation operation = new Operation(command.Name, IsSource);
        operation.Commands.Add(command);
        Push(operation);
    }

    public void BeginCommonCompositeOperation(string operationName)
    {
        BeginCompositeOperation(operationName);
    }

    public void EndCommonCompositeOperation()
    {
        EndCompositeOperation();
    }

    /// <summary>
    /// Starts an operation that the commands added until its end belong to. Composite operations nest: the
    /// outermost one names the operation.
    /// </summary>
    public void BeginCompositeOperation(string operationName)
    {
        if (_CompositeDepth == 0)
        {
            _OpenOperation = new Operation(operationName, IsSource);
            _IsAbortingCompositeOperation = false;
            _AbortMessage = null;
        }
        _CompositeDepth++;
    }

    /// <summary>
    /// Starts a composite operation that continues the last one, so that undo takes both back at once.
    /// </summary>
    public void BeginCompositeOperationExtendingLastOperation(string commandName)
    {
        if (_CompositeDepth == 0 && _UndoOperations.Count > 0)
        {
            _OpenOperation = Last(_UndoOperations);
            _UndoOperations.RemoveAt(_UndoOperations.Count - 1);
            _CompositeDepth = 1;
            return;
        }
        BeginCompositeOperation(commandName);
    }

    public void EndCompositeOperation()
    {
        if (_CompositeDepth == 0)
        {
            return;
        }
        _CompositeDepth--;
        if (_CompositeDepth > 0)
        {
            return;
        }
        Operation operation = _OpenOperation;
        _OpenOperation = null;
        if (_IsAbortingCompositeOperation || operation.Commands.Count == 0)
        {
            return;
        }
        Push(operation);
    }

    /// <summary>
    /// Takes back the commands of the open composite operation and drops it.
    /// </summary>
    public void AbortCompositeOperation(string message)
    {
        if (_OpenOperation == null)
        {
            return;
        }
        _IsAbortingCompositeOperation = true;
        _AbortMessage = message;
        Operation operation = _OpenOperation;
        Run(() => operation.Undo());
        operation.Dispose();
        _OpenOperation = new Operation(operation.Name, operation.IsSource);
        OnContentChanged(true);
    }

    public void Flush()
    {
        foreach (Operation operation in _UndoOperations)
        {
            operation.Dispose();
        }
        foreach (Operation operation in _RedoOperations)
        {
            operation.Dispose();
        }
        _UndoOperations.Clear();
        _RedoOperations.Clear();
        OnContentChanged(false);
    }

    public void Undo()
    {
        UndoMultiple(1);
    }

    public void Redo()
    {
        RedoMultiple(1);
    }

    public void UndoMultiple(long count)
    {
        for (long i = 0; i < count && CanUndo; i++)
        {
            Operation operation = Last(_UndoOperations);
            _UndoOperations.RemoveAt(_UndoOperations.Count - 1);
            _IsUndoing = true;
            try
            {
                Run(() => operation.Undo());
            }
            finally
            {
                _IsUndoing = false;
            }
            _RedoOperations.Add(operation);
        }
        OnContentChanged(true);
    }

    public void RedoMultiple(long count)
    {
        for (long i = 0; i < count && CanRedo; i++)
        {
            Operation operation = Last(_RedoOperations);
            _RedoOperations.RemoveAt(_RedoOperations.Count - 1);
            _IsRedoing = true;
            try
            {
                Run(() => operation.Redo());
            }
            finally
            {
                _IsRedoing = false;
            }
            _UndoOperations.Add(operation);
        }
        OnContentChanged(true);
    }

    private void Push(Operation operation)
    {
        _UndoOperations.Add(operation);
        foreach (Operation dropped in _RedoOperations)
        {
            dropped.Dispose();
        }
        _RedoOperations.Clear();
        OnContentChanged(true);
    }

    private void Run(Action action)
    {
        _IsCurrentlyOperating = true;
        try
        {
            action();
        }
        finally
        {
            _IsCurrentlyOperating = false;
        }
    }

    private void OnContentChanged(bool isDocumentContentChanged)
    {
        EventHandler<UndoBufferContentChangedEventArgs> handler = ContentChanged;
        if (handler != null)
        {
            handler(this, new UndoBufferContentChangedEventArgs(isDocumentContentChanged));
        }
    }

    private static Operation Last(List<Operation> operations)
    {
        return operations[operations.Count - 1];
    }

    private static string[] NamesNewestFirst(List<Operation> operations)
    {
        string[] names = new string[operations.Count];
        for (int i = 0; i < operations.Count; i++)
        {
            names[i] = operations[operations.Count - 1 - i].Name;
        }
        return names;
    }

    private class Operation : IDisposable
    {
        public readonly string Name;
        public readonly bool IsSource;
        public readonly List<IUndoCommand> Commands = new List<IUndoCommand>();

        public Operation(string name, bool isSource)
        {
            Name = name;
            IsSource = isSource;
        }

        public void Undo()
        {
            for (int i = Commands.Count - 1; i >= 0; i--)
            {
                ICollectiveUndoCommand command = Commands[i] as ICollectiveUndoCommand;
                if (command != null)
                {
                    command.Undo();
                }
            }
        }

        public void Redo()
        {
            foreach (IUndoCommand undoCommand in Commands)
            {
                ICollectiveUndoCommand command = undoCommand as ICollectiveUndoCommand;
                if (command != null)
                {
                    command.Redo();
                }
            }
        }

        public void Dispose()
        {
            foreach (IUndoCommand command in Commands)
            {
                IDisposable disposable = command as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            Commands.Clear();
        }
    }
}
