/*
 * Undoable command that replaces a bilingual document's properties. Do reads the properties the
 * document holds at that moment, keeps them, and passes new and old to v_ChangeDocumentProperties;
 * Undo passes the same pair in reverse order. Undo relies on Do having run first, because the old
 * value is captured only there.
 */
using System;

public class ChangeDocumentPropertiesCommand : Garletor.DesktopEditor.EditorApi.Implementation.AbstractCollectiveUndoCommand, IDisposable
{
    private void DisposeResources()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeResources();
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    #region Member variables

    private BilingualDocument _BilingualDocument;
    private Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties _newProperties;
    private Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties _oldProperties;

    #endregion

    public ChangeDocumentPropertiesCommand(string commandName, BilingualDocument bilingualDocument, Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties newProperties)
        : base(commandName)
    {
        _BilingualDocument = bilingualDocument;
        _newProperties = newProperties;
    }

    public override void Do()
    {
        Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties oldProperties = _BilingualDocument.DocumentProperties;
        // Captured on every Do rather than in the constructor, so a repeated Do records whatever
        // the document holds at that time.
        _oldProperties = oldProperties;
        _BilingualDocument.v_ChangeDocumentProperties(_newProperties, oldProperties);
        GC.KeepAlive(this);
    }

    public override void Undo()
    {
        // Arguments swapped relative to Do, restoring the properties captured by the last Do.
        _BilingualDocument.v_ChangeDocumentProperties(_oldProperties, _newProperties);
        GC.KeepAlive(this);
    }
}
