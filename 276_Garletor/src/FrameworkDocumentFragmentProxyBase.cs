/*
 * Passes every member of a document fragment straight through to the FrameworkDocumentFragment
 * held in Impl, whether properties, list operations, search, moving or visitors, and does no work
 * of its own. Impl has to be set before any other member is used, since each one dereferences it.
 * Disposal is handed to that fragment once, after which Impl is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A document fragment that stands for another (Impl), forwarding every member to it. Disposing the proxy
/// disposes the fragment it stands for.
/// </summary>
[Serializable]
internal abstract class FrameworkDocumentFragmentProxyBase : IEnumerable<IChangeableNode>, IDisposable
{
    private FrameworkDocumentFragment _Impl;

    /// <summary>
    /// Leaves Impl null; it must be assigned before the proxy forwards anything.
    /// </summary>
    protected FrameworkDocumentFragmentProxyBase()
    {
    }

    protected FrameworkDocumentFragmentProxyBase(FrameworkDocumentFragment impl)
    {
        _Impl = impl;
    }

    /// <summary>
    /// Replacing Impl redirects all later calls to the new fragment; the previous fragment is left
    /// as it is and is not disposed here.
    /// </summary>
    internal FrameworkDocumentFragment Impl
    {
        get { return _Impl; }
        set { _Impl = value; }
    }

    public virtual IDocumentProperties DocProperties
    {
        get { return _Impl.DocProperties; }
        set { _Impl.DocProperties = value; }
    }

    public virtual IFileProperties FileProperties
    {
        get { return _Impl.FileProperties; }
        set { _Impl.FileProperties = value; }
    }

    public virtual INodeFactory NodeFactory
    {
        get { return _Impl.NodeFactory; }
    }

    public virtual IChangeableNode this[int index]
    {
        get { return _Impl[index]; }
        set { _Impl[index] = value; }
    }

    public virtual int Count
    {
        get { return _Impl.Count; }
    }

    public virtual bool IsReadOnly
    {
        get { return _Impl.IsReadOnly; }
    }

    public virtual int IndexOf(IChangeableNode node)
    {
        return _Impl.IndexOf(node);
    }

    public virtual void Insert(int index, IChangeableNode node)
    {
        _Impl.Insert(index, node);
    }

    public virtual void RemoveAt(int index)
    {
        _Impl.RemoveAt(index);
    }

    public virtual void Add(IChangeableNode node)
    {
        _Impl.Add(node);
    }

    public virtual void Clear()
    {
        _Impl.Clear();
    }

    public virtual bool Contains(IChangeableNode node)
    {
        return _Impl.Contains(node);
    }

    public virtual void CopyTo(IChangeableNode[] copyTo, int arrayIndex)
    {
        _Impl.CopyTo(copyTo, arrayIndex);
    }

    public virtual bool Remove(IChangeableNode node)
    {
        return _Impl.Remove(node);
    }

    public virtual IChangeableNode Find(Predicate<IChangeableNode> match, bool allSubNodes)
    {
        return _Impl.Find(match, allSubNodes);
    }

    public virtual void MoveTo(IChangeableContainerNode newContainer, IChangeableNode insertBefore)
    {
        _Impl.MoveTo(newContainer, insertBefore);
    }

    public virtual void RemoveFromParent()
    {
        _Impl.RemoveFromParent();
    }

    public virtual void AcceptNodeVisitor(INodeVisitor visitor)
    {
        _Impl.AcceptNodeVisitor(visitor);
    }

    /// <summary>
    /// Parent, siblings and root come from the fragment's IChangeableNode_-prefixed members, not
    /// from properties of the same name.
    /// </summary>
    public virtual IChangeableContainerNode Parent
    {
        get { return _Impl.IChangeableNode_Parent; }
    }

    public virtual IChangeableNode NextSibling
    {
        get { return _Impl.IChangeableNode_NextSibling; }
    }

    public virtual IChangeableNode PreviousSibling
    {
        get { return _Impl.IChangeableNode_PreviousSibling; }
    }

    public virtual IChangeableContainerNode Root
    {
        get { return _Impl.IChangeableNode_Root; }
    }

    /// <summary>
    /// The generic and non-generic enumerators both come from the same fragment enumerator, so
    /// either loop sees the same nodes.
    /// </summary>
    IEnumerator<IChangeableNode> IEnumerable<IChangeableNode>.GetEnumerator()
    {
        return _Impl.IChangeableContainerNode_GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _Impl.IChangeableContainerNode_GetEnumerator();
    }

    /// <summary>
    /// Only a call with disposing true reaches the fragment. Impl is then cleared, so a second
    /// Dispose, or one on a proxy whose Impl was never set, does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing && _Impl != null)
        {
            _Impl.Dispose();
            _Impl = null;
        }
    }

    /// <summary>
    /// Runs the disposal with disposing true, then stops any finalizer from running it a second
    /// time.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
