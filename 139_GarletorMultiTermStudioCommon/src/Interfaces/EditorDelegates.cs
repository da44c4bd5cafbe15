/*
 * Declares the handler types for editor events. Most carry an int pass, EditAddCopyHandler also
 * carries the entry to be copied, and EditorActivatedHandler reports whether the editor became
 * active.
 */
using System;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	public delegate void EditActionHandler();

	/// <summary>
	/// Returns a status string; when several handlers are subscribed, invoking the delegate yields
	/// only the last handler's result.
	/// </summary>
	public delegate string EditGetEditorStatusHandler();

	#region Delegate - EditMergeHandler

	public delegate void EditMergeHandler(int pass);

	#endregion

	#region Delegate - EditNewHandler

	public delegate void EditNewHandler(int pass);

	#endregion

	#region Delegate - EditCancelHandler

	public delegate void EditCancelHandler(int pass);

	#endregion

	#region Delegate - EditSaveHandler

	public delegate void EditSaveHandler(int pass);

	#endregion

	#region Delegate - EditAddCopyHandler

	public delegate void EditAddCopyHandler(int pass, IEntry toBeCopied);

	#endregion

	#region Delegate - EditDeleteHandler

	public delegate void EditDeleteHandler(int pass);

	#endregion

	#region Delegate - EditorActivatedHandler

	public delegate void EditorActivatedHandler(bool activated);

	#endregion

	#region Delegate - EntryPrintHandler

	public delegate void EntryPrintHandler();

	#endregion

	#region Delegate - EntryExportHandler

	public delegate void EntryExportHandler();

	#endregion
}
