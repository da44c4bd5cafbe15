/*
 * Records one change to the properties of a segment pair inside a given paragraph unit so it can
 * be applied and reverted; Do passes the paragraph unit id with the new then old properties to
 * v_ChangeSegmentProperties, and Undo passes the same id with the two sets swapped.
 */
using System;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.NativeApi;

public class ChangeSegmentPropertiesCommand : AbstractCollectiveUndoCommand, System.IDisposable
{
	
	// Methods
	public ChangeSegmentPropertiesCommand(string commandName, BilingualDocument bilingualDocument, ParagraphUnitId paragraphUnitId, ISegmentPairProperties newProperties, ISegmentPairProperties oldProperties):
		base(commandName)
	{
		_BilingualDocument = bilingualDocument;
		_paragraphUnitId = paragraphUnitId;
		_newProperties = newProperties;
		_oldProperties = oldProperties;
	}
	
	public override void Do()
	{
		_BilingualDocument.v_ChangeSegmentProperties(_paragraphUnitId, _newProperties, _oldProperties);
		GC.KeepAlive(this);
	}
	
	public override void Undo()
	{
		_BilingualDocument.v_ChangeSegmentProperties(_paragraphUnitId, _oldProperties, _newProperties);
		GC.KeepAlive(this);
	}
	
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}
	
	/// <summary>
	/// The public Dispose runs the virtual Dispose(true), which has no work here, then suppresses
	/// finalization.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
	
	// Instance Fields
	private BilingualDocument _BilingualDocument;
	private ParagraphUnitId _paragraphUnitId;
	private ISegmentPairProperties _newProperties;
	private ISegmentPairProperties _oldProperties;
}
