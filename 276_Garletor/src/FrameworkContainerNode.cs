using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A container node of a framework document: a document, file, paragraph unit, segment, tag pair, marker,
/// comment, revision or locked content, or a document fragment. It is created with its start and end nodes.
/// Its native field is a block whose first eight bytes hold a handle to the node, the way the engine's slots
/// hold their managed objects; Module1.ContainerFieldCount reads the container through it.
/// </summary>
internal abstract unsafe class FrameworkContainerNode : FrameworkContainerNodeBase, IChangeableContainerNode, IAbstractContainerNode, IDisposable
{
	private bool _Disposed;

	///Creates a container over the native field at the given address; 0 (no field) gives it a field of its own.
	internal FrameworkContainerNode(long pco_fieldAddress)
		: this((AbstractFrameworkContainerField*)pco_fieldAddress)
	{
	}

	///Creates a container over the given native field; null gives it a field of its own.
	internal FrameworkContainerNode(AbstractFrameworkContainerField* pco_field)
		: base(pco_field != null ? pco_field : Module1.CreateContainerField())
	{
		Module1.BindContainerField(pco_GetContainerField(), this);
		AddStartAndEndNodes();
	}

	~FrameworkContainerNode()
	{
		Dispose(false);
	}

	///IChangeableContainerNode enumerator over every child, the start and end nodes included.
	public override IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator()
	{
		return new NodeEnumerator<IChangeableNode>(this, false);
	}

	///IMarkupDataNode interface function: the markup item the container wraps, if any.
	public virtual IAbstractMarkupData Item
	{
		get { return MarkupContainer as IAbstractMarkupData; }
	}

	///Releases the native field.
	protected virtual void Dispose(bool disposing)
	{
		if (!_Disposed)
		{
			_Disposed = true;
			Module1.ReleaseContainerField(pco_GetContainerField());
			pco_Field = null;
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
