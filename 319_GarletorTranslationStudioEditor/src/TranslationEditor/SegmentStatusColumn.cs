/*
 * Draws the editor's segment status column and adds a translation-quality label and verification
 * message details to what the base column shows. The constructor subscribes to the document's
 * verification event and to the message service's events. Each handler asks the base column to
 * refresh: with null, or with the row found from a changed message's target position. The label
 * painter is built once from the project's TQE settings and is used both to draw cells and to
 * widen the column. Dispose removes the message service handlers and disposes the painter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.TQE;

namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal class SegmentStatusColumn : SegmentStatusColumnBase
{
	private readonly ITranslatableDocument _document;

	private readonly IMessagesService _messagesService;

	private bool _disposed;

	private readonly TqeLabelPainter _tqeLabelPainter;

	public SegmentStatusColumn(IEditorPreferences editorPreferences, ITranslatableDocument document, IMessagesService messagesService, ITqeReader tqeReader, ILoggerFactory logFactory)
		: base(editorPreferences)
	{
		_document = document;
		_messagesService = messagesService;
		_document.VerificationCompleted += _document_VerificationCompleted;
		// Every step is null-conditional, so a document without descriptor, project or settings
		// group passes null settings to the painter.
		TqeProjectSettings tqeProjectSettings = document?.Descriptor?.Project?.Settings?.GetSettingsGroup<TqeProjectSettings>();
		_tqeLabelPainter = new TqeLabelPainter(tqeReader, tqeProjectSettings, logFactory.CreateLogger<TqeLabelPainter>());
		_messagesService.MessagesRemoved += _messagesService_MessagesRemoved;
		_messagesService.MessagesChanged += _messagesService_MessagesChanged;
		_messagesService.AllMessagesRemoved += _messagesService_AllMessagesRemoved;
		_messagesService.ShowIgnoredMessagesChanged += _messagesService_ShowIgnoredMessagesChanged;
	}

	public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen)
	{
		base.DrawCell(g, row, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);
		// A row lacking a container node, segment, properties or origin gives a null data source,
		// and the painter is still called with it.
		Garletor.FileTypeSupport.Framework.NativeApi.ITranslationOrigin translationOrigin = GetSegmentContainerNode(row)?.Segment?.Properties?.TranslationOrigin;
		ITqeDataSource dataSource = ((translationOrigin != null) ? new TranslationOriginTqeDataSource(translationOrigin) : null);
		_tqeLabelPainter.Draw(g, dataSource, cellBounds);
	}

	public override int GetOptimalWidth(Graphics g)
	{
		// The painter's width is added to the base width so the label gets its own space in the
		// column.
		return base.GetOptimalWidth(g) + _tqeLabelPainter.GetActualWidth();
	}

	protected override void Dispose(bool disposing)
	{
		// The flag makes repeated calls release handlers and the painter only once, while
		// base.Dispose still runs on every call.
		if (!_disposed)
		{
			if (disposing)
			{
				_messagesService.AllMessagesRemoved -= _messagesService_AllMessagesRemoved;
				_messagesService.MessagesRemoved -= _messagesService_MessagesRemoved;
				_messagesService.MessagesChanged -= _messagesService_MessagesChanged;
				_messagesService.ShowIgnoredMessagesChanged -= _messagesService_ShowIgnoredMessagesChanged;
				_tqeLabelPainter.Dispose();
			}
			_disposed = true;
		}
		base.Dispose(disposing);
	}

	protected override string GetSegmentPairPropertiesToolTip(ISegmentContainerNode segmentContainerNode)
	{
		StringBuilder stringBuilder = new StringBuilder(base.GetSegmentPairPropertiesToolTip(segmentContainerNode));
		IEnumerable<IMessage> messages = GetMessages(segmentContainerNode);
		// With no messages, the tooltip is the base text unchanged.
		if (!messages.Any())
		{
			return stringBuilder.ToString();
		}
		// The two blank lines are added only when there is base text to separate from the message
		// section.
		if (stringBuilder.Length > 0)
		{
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
		}
		StringBuilder stringBuilder2 = new StringBuilder();
		// This stays true only if every message is a verification message with a valid location. A
		// single message failing either test adds the expired-messages note above the list.
		bool flag = true;
		foreach (IMessage item in messages)
		{
			// Each entry starts with a line break, so the list begins on the line after the
			// header.
			stringBuilder2.AppendLine().Append(GetMessageSeverityLevel(item.Level)).Append(": ")
				.Append(item.Text);
			flag &= item.IsVerificationMessage && item.IsLocationValid;
		}
		if (!flag)
		{
			stringBuilder.Append(StringResources.SegmentStatusColumn_MessagesExpired);
			stringBuilder.AppendLine();
			stringBuilder.AppendLine();
		}
		stringBuilder.Append(StringResources.SegmentStatusColumnTooltip_Messages);
		stringBuilder.Append(stringBuilder2);
		return stringBuilder.ToString();
	}

	protected override Image GetMessagesImage(ISegmentContainerNode segmentContainerNode)
	{
		return GetMessagesImage(GetMessages(segmentContainerNode));
	}

	private IEnumerable<IMessage> GetMessages(ISegmentContainerNode segmentContainerNode)
	{
		// Ignored messages are left out unless the service is set to show them. This is why a
		// change to that setting triggers a refresh.
		return _messagesService.GetMessagesForSegment(_document, segmentContainerNode, getOnlyNotIgnoredMessages: !_messagesService.ShowIgnoredMessages);
	}

	private void _document_VerificationCompleted(object sender, EventArgs e)
	{
		RefreshColumn(null);
	}

	private void _messagesService_MessagesRemoved(object sender, Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs.MessagesEventArgs e)
	{
		RefreshMessages(e.Messages);
	}

	private void _messagesService_MessagesChanged(object sender, Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs.MessagesEventArgs e)
	{
		RefreshMessages(e.Messages);
	}

	private void _messagesService_AllMessagesRemoved(object sender, EventArgs e)
	{
		RefreshColumn(null);
	}

	private void _messagesService_ShowIgnoredMessagesChanged(object sender, EventArgs e)
	{
		RefreshColumn(null);
	}

	private void RefreshMessages(IEnumerable<IMessage> messages)
	{
		// Without a native target document, message locations can't be mapped to positions, so
		// nothing is refreshed.
		if (_document == null || _document.NativeBilingualDocument == null || _document.NativeBilingualDocument.Target == null)
		{
			return;
		}
		foreach (IMessage message in messages)
		{
			// Messages from other documents, or messages without a location, can't be placed in
			// this column.
			if (message.Document != _document || message.FromLocation == null)
			{
				continue;
			}
			Position position = null;
			try
			{
				// A FileTypeSupportException leaves the position null, and the loop moves on to
				// the next message.
				position = _document.NativeBilingualDocument.Target.GetNearestPosition(message.FromLocation);
			}
			catch (FileTypeSupportException)
			{
			}
			if (position != null)
			{
				RefreshColumn(EditControl.FindRow(position));
				// Only the row of the first message that resolves to a position is refreshed.
				break;
			}
		}
	}
}
