/*
 * Records one change to a BilingualDocument's file properties so it can be applied and reverted:
 * the constructor captures the document and both property sets, Do hands them to
 * v_ChangeFileProperties as new then old, and Undo hands them over in reverse order.
 */
using System;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

public class ChangeFilePropertiesCommand : AbstractCollectiveUndoCommand, System.IDisposable
{
	
	// Methods
	public ChangeFilePropertiesCommand(string commandName, BilingualDocument bilingualDocument, IFileProperties newProperties, IFileProperties oldProperties):
		base(commandName)
	{
		_BilingualDocument = bilingualDocument;
		_newProperties = newProperties;
		_oldProperties = oldProperties;
	}
	
	public override void Do()
	{
		_BilingualDocument.v_ChangeFileProperties(_newProperties, _oldProperties);
		// GC.KeepAlive keeps this command reachable until the document call has returned.
		GC.KeepAlive(this);
	}
	
	public override void Undo()
	{
		_BilingualDocument.v_ChangeFileProperties(_oldProperties, _newProperties);
		GC.KeepAlive(this);
	}
	
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}
	
	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
	
	// Instance Fields
	private BilingualDocument _BilingualDocument;
	private IFileProperties _newProperties;
	private IFileProperties _oldProperties;
}
