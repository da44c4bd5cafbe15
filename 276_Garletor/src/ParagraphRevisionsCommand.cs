/*
 * An undoable command that sets a paragraph unit node's revision and TQA flags together. The
 * constructor captures the node's current values as the undo state and the requested ones as the
 * redo state; Do applies the new pair and Undo restores the old.
 */
using System;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.DesktopEditor.Control.Support;

internal partial class ParagraphRevisionsCommand : AbstractCollectiveUndoCommand, IDisposable
{
    internal ParagraphRevisionsCommand(ParagraphUnitContainerNode containerNode, bool containsRevisions, bool containsTQAs) 
        : base(ResourceManagerAccess.GetString("ParagraphRevisionsCommand_Name"))
    {
        this._ContainerNode = containerNode;
        // Old values are read at construction, so if the node changes before Do, a later Undo
        // returns to these values rather than to the state just before Do.
        this._oldContainsRevisions = containerNode.ContainsRevisions;
        this._newContainsRevisions = containsRevisions;
        this._oldContainsTQAs = this._ContainerNode.ContainsTQAs;
        this._newContainsTQAs = containsTQAs;
    }

    private void ReleaseManagedResources()
    {
    }

    public override void Do()
    {
        this._ContainerNode.ContainsRevisions = this._newContainsRevisions;
        this._ContainerNode.ContainsTQAs = this._newContainsTQAs;
        GC.KeepAlive(this);
    }

    public override void Undo()
    {
        this._ContainerNode.ContainsRevisions = this._oldContainsRevisions;
        this._ContainerNode.ContainsTQAs = this._oldContainsTQAs;
        GC.KeepAlive(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseManagedResources();
        }
    }

    public sealed override void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
