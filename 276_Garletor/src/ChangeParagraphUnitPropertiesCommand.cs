/*
 * Undoable command that switches a paragraph unit's properties between two values the caller
 * supplies at construction. Do passes new then old to v_ChangeParagraphUnitProperties, and Undo
 * passes the same two swapped. Unlike the document-properties command, nothing is read from the
 * document, so the command keeps no state that changes between calls.
 */
using System;

public class ChangeParagraphUnitPropertiesCommand : Garletor.DesktopEditor.EditorApi.Implementation.AbstractCollectiveUndoCommand, IDisposable
{
    void DisposeResources()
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
    private Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties _newProperties;
    private Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties _oldProperties;

    #endregion

    public ChangeParagraphUnitPropertiesCommand(string commandName, BilingualDocument bilingualDocument, Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties newProperties, Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties oldProperties)
        : base(commandName)
    {
        _BilingualDocument = bilingualDocument;
        _newProperties = newProperties;
        _oldProperties = oldProperties;
    }

    /// <summary>
    /// Applies _newProperties, with _oldProperties given as the value being replaced.
    /// </summary>
    public override void Do()
    {
        _BilingualDocument.v_ChangeParagraphUnitProperties(_newProperties, _oldProperties);
        GC.KeepAlive(this);
    }

    public override void Undo()
    {
        // Mirror of Do: the roles of the two stored values are exchanged.
        _BilingualDocument.v_ChangeParagraphUnitProperties(_oldProperties, _newProperties);
        GC.KeepAlive(this);
    }
}
