/*
 * Forwards enumeration of a document fragment's children to its Impl object, and runs a dispose
 * sequence that does managed cleanup before the base class's own cleanup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Garletor.DesktopEditor.EditorApi;

[DefaultMember("Item")]
[Serializable]
internal class FrameworkDocumentFragmentProxy : FrameworkDocumentFragmentProxyBase, IDocumentFragment
{
	private void DisposeManaged()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if (A_0)
		{
			try
			{
				DisposeManaged();
			}
			finally
			{
				base.Dispose(true);
			}
			return;
		}
		base.Dispose(false);
	}

	public virtual IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator()
	{
		IEnumerator<IChangeableNode> Result = Impl.IChangeableContainerNode_GetEnumerator();
		// Keeps this proxy reachable until the call on Impl returns, so it cannot be finalized
		// while that call is still running.
		GC.KeepAlive(this);
		return Result;
	}

	public virtual IEnumerator<IAbstractNode> GetEnumerator()
	{
		IEnumerator<IAbstractNode> Result = Impl.GetEnumerator();
		GC.KeepAlive(this);
		return Result;
	}
}
