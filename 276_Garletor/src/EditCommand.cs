using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

/// <summary>
/// One edit of a framework or segment document as the undo buffer keeps it: the steps it took (text changed,
/// nodes inserted, removed or moved, tag sides made ghosts), done when the edit is made and kept so that Undo
/// takes them back in reverse order and Redo does them again. Its operations are what the content events and the
/// protection visitors see.
/// </summary>
internal class EditCommand : AbstractCollectiveUndoCommand, IDisposable
{
    private readonly AbstractFrameworkDocument _Document;
    private readonly List<Step> _Steps = new List<Step>();
    private readonly List<IAbstractEditOperation> _Operations = new List<IAbstractEditOperation>();
    private ContentRange _RangeBefore;
    private ContentRange _RangeAfter;

    internal EditCommand(AbstractFrameworkDocument document, string name)
        : base(name)
    {
        _Document = document;
        _RangeBefore = document.ActiveRange == null ? null : (ContentRange)document.ActiveRange.Clone();
    }

    /// <summary>
    /// The operations of the edit, in the order they were made.
    /// </summary>
    internal List<IAbstractEditOperation> Operations
    {
        get { return _Operations; }
    }

    internal bool IsEmpty
    {
        get { return _Steps.Count == 0; }
    }

    /// <summary>
    /// Records the active range the edit left, which Redo restores.
    /// </summary>
    internal void Completed()
    {
        _RangeAfter = _Document.ActiveRange == null ? null : (ContentRange)_Document.ActiveRange.Clone();
    }

    internal void ChangeText(FrameworkTextNode node, string text)
    {
        string before = node.Text.Properties.Text;
        if (before == text)
        {
            return;
        }
        node.Text.Properties.Text = text;
        _Steps.Add(new Step { Kind = StepKind.ChangeText, Node = node, TextBefore = before, TextAfter = text });
        _Operations.Add(new ChangeTextOperation(node, before));
    }

    internal void Insert(FrameworkContainerNodeBase parent, int index, AbstractNode node)
    {
        parent.InsertChild(index, node);
        _Steps.Add(new Step { Kind = StepKind.Insert, Node = node, Parent = parent, Index = parent.ChildIndex(node) });
        _Operations.Add(new InsertNodeOperation((INode)node));
    }

    internal void Remove(AbstractNode node)
    {
        FrameworkContainerNodeBase parent = node._ParentContainer;
        int index = parent.ChildIndex(node);
        parent.RemoveChildAt(index);
        _Steps.Add(new Step { Kind = StepKind.Remove, Node = node, Parent = parent, Index = index });
        _Operations.Add(new DeleteNodeOperation((INode)node, (IAbstractContainerNode)parent, index));
    }

    /// <summary>
    /// Moves a node into another place: a removal from where it was and an insertion where it goes.
    /// </summary>
    internal void Move(AbstractNode node, FrameworkContainerNodeBase parent, int index)
    {
        if (node._ParentContainer == parent && parent.ChildIndex(node) < index)
        {
            index--;
        }
        Remove(node);
        Insert(parent, index, node);
    }

    internal void SetGhost(FrameworkStartEndNode node, bool isGhost)
    {
        if (node.IsGhost == isGhost)
        {
            return;
        }
        node.IsGhost = isGhost;
        _Steps.Add(new Step { Kind = StepKind.Ghost, Node = node, Ghost = isGhost });
        _Operations.Add(new ChangeGhostStatusOperation(node, !isGhost));
    }

    public override void Do()
    {
        foreach (Step step in _Steps)
        {
            Apply(step, true);
        }
        if (_RangeAfter != null)
        {
            _Document.RestoreActiveRange(_RangeAfter);
        }
        _Document.NotifyWholeContentChanged();
    }

    public override void Undo()
    {
        for (int i = _Steps.Count - 1; i >= 0; i--)
        {
            Apply(_Steps[i], false);
        }
        if (_RangeBefore != null)
        {
            _Document.RestoreActiveRange(_RangeBefore);
        }
        _Document.NotifyWholeContentChanged();
    }

    /// <summary>
    /// Takes the steps back without reporting it, for an edit the protection refused.
    /// </summary>
    internal void Revert()
    {
        for (int i = _Steps.Count - 1; i >= 0; i--)
        {
            Apply(_Steps[i], false);
        }
        if (_RangeBefore != null)
        {
            _Document.RestoreActiveRange(_RangeBefore);
        }
    }

    private static void Apply(Step step, bool forward)
    {
        switch (step.Kind)
        {
            case StepKind.ChangeText:
                ((FrameworkTextNode)step.Node).Text.Properties.Text = forward ? step.TextAfter : step.TextBefore;
                break;
            case StepKind.Insert:
                if (forward)
                {
                    step.Parent.InsertChild(step.Index, step.Node);
                }
                else
                {
                    step.Parent.RemoveChildAt(step.Parent.ChildIndex(step.Node));
                }
                break;
            case StepKind.Remove:
                if (forward)
                {
                    step.Parent.RemoveChildAt(step.Parent.ChildIndex(step.Node));
                }
                else
                {
                    step.Parent.InsertChild(step.Index, step.Node);
                }
                break;
            case StepKind.Ghost:
                ((FrameworkStartEndNode)step.Node).IsGhost = forward ? step.Ghost : !step.Ghost;
                break;
        }
    }

    public override void Dispose()
    {
        _Steps.Clear();
        _Operations.Clear();
    }

    private enum StepKind
    {
        ChangeText,
        Insert,
        Remove,
        Ghost
    }

    private class Step
    {
        public StepKind Kind;
        public AbstractNode Node;
        public FrameworkContainerNodeBase Parent;
        public int Index;
        public string TextBefore;
        public string TextAfter;
        public bool Ghost;
    }
}
