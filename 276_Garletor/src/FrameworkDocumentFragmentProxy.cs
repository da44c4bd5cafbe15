/*
 * Forwards enumeration of a document fragment's nodes to an underlying implementation object and
 * hooks its own cleanup into the base class's dispose pattern.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

[Serializable, DefaultMember("Item")]
internal class FrameworkDocumentFragmentProxy : FrameworkDocumentFragmentProxyBase, IDocumentFragment
{
    private void ReleaseManagedResources()
    {
    }

    public virtual IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator()
    {
        var ret_result = Impl.IChangeableContainerNode_GetEnumerator();
        // Keeps this proxy reachable until the forwarded call has returned.
        GC.KeepAlive(this);
        return ret_result;
    }

    public virtual IEnumerator<IAbstractNode> GetEnumerator()
    {
        var ret_result = Impl.GetEnumerator();
        GC.KeepAlive(this);
        return ret_result;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        // Managed cleanup runs only on explicit disposal, and the finally makes sure the base
        // still disposes even if that cleanup throws.
        if (disposing)
        {
            try
            {
                this.ReleaseManagedResources();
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
