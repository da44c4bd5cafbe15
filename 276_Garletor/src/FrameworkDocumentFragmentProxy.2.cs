/*
 * Document-fragment proxy that forwards both of its enumerators to Impl and adds a dispose step on
 * top of its base class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
[Serializable]
internal class FrameworkDocumentFragmentProxy : FrameworkDocumentFragmentProxyBase, IDocumentFragment
{
    private void ReleaseManagedResources()
    {
    }

    public virtual IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator()
    {
        return Impl.IChangeableContainerNode_GetEnumerator();
    }

    public virtual IEnumerator<IAbstractNode> GetEnumerator()
    {
        return Impl.GetEnumerator();
    }

    /// <summary>
    /// On an explicit dispose, the managed release runs first, and base.Dispose(true) sits in
    /// finally so the base is still disposed if that release throws; from a finalizer only
    /// base.Dispose(false) runs, since managed objects must not be touched then.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                ReleaseManagedResources();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
