/*
 * Holds the markup content of one segment: each method that changes the content first sets
 * _Content and then calls RebuildNodesFromContent so the node tree matches it. The constructor
 * also sets up the clipboard manager pointer that pco_GetClipboardManager returns. Setting
 * Language updates the document properties, marks the document dirty and raises a change covering
 * the whole root container.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;



public partial class SegmentDocument : AbstractFrameworkDocument, ISegmentDocument
{
	
	// Methods
	public unsafe SegmentDocument()
	{
		bool completed = false;
		try
		{
			Tree.ClipboardManager* cm = (Tree.ClipboardManager*)Module1.@new(64ul);
			completed = false;
			try
			{
				// If cloning throws, completed stays false and the finally deletes the 64-byte block,
				// so it is not leaked.
				pco_ClipboardManager = ((cm != null) ? Module1.CloneClipboardManager(cm) : null);
				completed = true;
			}
			finally
			{
				if (!completed)
				{
					Module1.delete(cm, 64ul);
				}
			}
			GC.KeepAlive(this);
			completed = true;
		}
		finally
		{
			// If anything before the end of the constructor throws, base.Dispose(true) runs before
			// the exception leaves.
			if (!completed)
			{
                base.Dispose(true);
			}
		}
	}
	
	public virtual void Clear()
	{
		_Content = ItemFactory.CreateSegment(null);
		RebuildNodesFromContent();
	}
	
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// A finalizer-path call skips Dispose_EH and only lets the base class clean up; the
		// explicit path runs Dispose_EH first, and the finally still runs base.Dispose(true) if it
		// throws.
		if (!disposing)
		{
			base.Dispose(false);
			return;
		}
		
		try
		{
			Dispose_EH();
		}
		finally
		{
			base.Dispose(true);
		}
	}
	
	public virtual void ReplaceWithContentOf(IAbstractMarkupDataContainer newContent)
	{
		// Each item is cloned into a fresh segment, so the items of newContent are not moved into
		// this document.
		_Content = ItemFactory.CreateSegment(null);
		using (IEnumerator<IAbstractMarkupData> enumerator = newContent.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				_Content.Add((IAbstractMarkupData)enumerator.Current.Clone());
			}
		}
		RebuildNodesFromContent();
	}
	
	public virtual void ReplaceContentContainer(IAbstractMarkupDataContainer newContent)
	{
		if (newContent == null)
		{
			throw new ArgumentNullException("newContainer", ResourceManagerAccess.GetString("SegmentDocument_InvalidContainerError"));
		}
		// Unlike ReplaceWithContentOf, the container is adopted as is without cloning, so one
		// already attached to a parent is rejected; the cast also needs the container to implement
		// IAbstractMarkupData.
		if (((IAbstractMarkupData)newContent).Parent != null)
		{
			throw new System.ArgumentException(ResourceManagerAccess.GetString("SegmentDocument_ContainerHasParentError"));
		}
		_Content = newContent;
		RebuildNodesFromContent();
	}
	
	public virtual void ReplaceWithText(string text)
	{
		_Content = ItemFactory.CreateSegment(null);
		ITextProperties textProperties = PropertiesFactory.CreateTextProperties(text);
		IText item = ItemFactory.CreateText(textProperties);
		_Content.Add(item);
		RebuildNodesFromContent();
	}
	
	public virtual void AppendText(string text)
	{
		// Unlike ReplaceWithText, this adds to the existing _Content instead of starting a new
		// segment, so _Content must already hold a container.
		ITextProperties textProperties = PropertiesFactory.CreateTextProperties(text);
		IText item = ItemFactory.CreateText(textProperties);
		_Content.Add(item);
		RebuildNodesFromContent();
	}
	protected void NotifyContentChanged()
	{
		// The affected range runs from the root container's start node to its end node, which is
		// the only range SegmentEditControl.Document_ContentChanged redraws for.
		OnContentChanged(this, new FrameworkDocumentContentChangedEventArgs
		                 {
		                 	AffectedRange = new ContentRange(base.RootContainer.StartNode, base.RootContainer.EndNode),
		                 	Document = this
		                 });
	}
	
	public virtual void NotifyContentUpdated()
	{
        // Same effect as Clear: the content becomes a new empty segment and the nodes are rebuilt.
        IDocumentItemFactory itemFactory = ItemFactory;
		_Content = itemFactory.CreateSegment(null);
		RebuildNodesFromContent();
	}
	
	public unsafe Tree.ClipboardManager* pco_GetClipboardManager()
	{
		return pco_ClipboardManager;
	}
	
	// Properties
	public virtual IAbstractMarkupDataContainer Content
	{
		get
		{
			return _Content;
		}
	}
	
	public virtual Language Language
	{
		get
		{
			Language sourceLanguage = DocumentProperties.SourceLanguage;
			GC.KeepAlive(this);
			return sourceLanguage;
		}
		set
		{
			DocumentProperties.SourceLanguage = value;
			IsDirty = true;
			NotifyContentChanged();
		}
	}
	
	// Instance Fields
	protected IAbstractMarkupDataContainer _Content;
	protected IParagraphUnit _ParagraphUnit;
	protected unsafe Tree.ClipboardManager* pco_ClipboardManager;
}
