/*
 * A Windows Forms control that shows a SegmentDocument and starts read-only: the constructor
 * creates the document, ConnectEventHandlers subscribes to its ContentChanged event, and the
 * handler redraws when a change covers the whole document. The handler and the Document setter
 * expect the UI thread; the handler moves itself there with Invoke, while the setter throws
 * instead. DisconnectEventHandlers removes the subscription again.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.Control.Support;
using System.ComponentModel;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using System.Windows.Forms;

public class SegmentEditControl : AbstractFrameworkEditControl, ISegmentEditControl
{
	
	// Methods
	public SegmentEditControl(EditControlDisplaySettings editControlDisplaySettings, EditControlFontSizeSettings editControlFontSizeSettings):
		base(editControlDisplaySettings, editControlFontSizeSettings)
	{
		bool completed = false;
		try
		{
			InitializeComponent();
            SetStyle(ControlStyles.UserPaint, false);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			IsReadOnly = true;
			TagPainter = new SimplePainter(editControlDisplaySettings);
			_Document = new SegmentDocument();
			completed = true;
		}
		finally
		{
			if (!completed)
			{
                // If anything in the constructor throws, the base control is disposed before the
                // exception leaves.
                base.Dispose(true);
			}
		}
	}
	
	public override void ConnectEventHandlers()
	{
		base.ConnectEventHandlers();
		if (Document != null)
		{
			Document.ContentChanged += new EventHandler<FrameworkDocumentContentChangedEventArgs>(Document_ContentChanged);
		}
		GC.KeepAlive(this);
	}
	
	public override void DisconnectEventHandlers()
	{
		base.DisconnectEventHandlers();
		if (Document != null)
		{
			// Removing a newly created delegate works because delegates for the same method and
			// target compare equal.
			Document.ContentChanged -= new EventHandler<FrameworkDocumentContentChangedEventArgs>(Document_ContentChanged);
		}
		GC.KeepAlive(this);
	}
	
	protected void Document_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs args)
	{
		if (InvokeRequired)
		{
			// Invoke blocks until the handler has run again on the UI thread with the same
			// arguments.
			Invoke(new Action<object, FrameworkDocumentContentChangedEventArgs>(Document_ContentChanged), new object[]
			       {
			       	sender,
			       	args
			       });
		}
		else if (args.AffectedRange.From != null && args.AffectedRange.Upto != null && args.AffectedRange.From.Node.Equals(Document.RootContainer.StartNode) && args.AffectedRange.Upto.Node.Equals(Document.RootContainer.EndNode))
		{
			// Only a range running exactly from the root container's start node to its end node,
			// as SegmentDocument.NotifyContentChanged sends, triggers a redraw; null ends or
			// partial ranges are ignored.
			RedrawAfterContentChange();
		}
	}
	
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Dispose_EH();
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
	
	private void Dispose_EH()
	{
		if (components != null)
		{
			((IDisposable)components).Dispose();
		}
		GC.KeepAlive(this);
	}
	
	/// <summary>
	/// Returns null when the current document is not a SegmentDocument.
	/// </summary>
	public SegmentDocument GetSegmentDocument()
	{
		return _Document as SegmentDocument;
	}
	
	private void InitializeComponent()
	{
		
	}
	
	// Properties
	public virtual ISegmentDocument Document
	{
		get
		{
			return GetSegmentDocument();
		}
		set
		{
			if (InvokeRequired)
			{
				throw new InvokeRequiredException("This method/property must be called on the UI thread. Fix the problem by testing the InvokeRequired property on the control and call Invoke() or BeginInvoke() on the control instead of calling directly when InvokeRequired is true.");
			}
			base.Document = value;
		}
	}
	
	// Instance Fields
	private Container components;
}
