/*
 * Base class for check-style actions whose caption shows how many active messages have one level.
 * Each subclass supplies that level and a format string. OnInit subscribes to six message-service
 * events and the editor's ActiveDocumentChanged, and every one of them calls UpdateText. It then
 * calls UpdateText once, so the caption is correct before any event fires. UpdateText passes
 * TextFormatWithCount to string.Format with the count from ErrorCount, so each subclass format
 * needs a {0} placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal abstract class AbstractShowMessagesWithLevelAction : AbstractDynamicAction
{
	private readonly IEditorService _editorService;
	private readonly IMessagesService _messagesService;

	/// <summary>
	/// Sets the action to a checked check item; a subclass constructor runs after this and may set
	/// other display properties.
	/// </summary>
	public AbstractShowMessagesWithLevelAction(string id, string name, IEditorService editorService, IMessagesService messagesService) : base(id, name)
	{
		base.Style = ActionStyle.Check;
		base.Checked = true;
		_editorService = editorService;
		_messagesService = messagesService;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_messagesService.MessagesAdded += MessagesService_MessagesChanged;
		_messagesService.MessagesRemoved += MessagesService_MessagesChanged;
		_messagesService.MessagesChanged += MessagesService_MessagesChanged;
		_messagesService.AllMessagesRemoved += MessagesService_AllMessagesRemoved;
		_messagesService.ShowActiveDocumentMessagesOnlyChanged += MessagesService_ShowActiveDocumentMessagesOnlyChanged;
		_messagesService.ShowIgnoredMessagesChanged += MessagesService_ShowIgnoredMessagesChanged;
		_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
		UpdateText();
	}

	private void MessagesService_MessagesChanged(object sender, MessagesEventArgs e)
	{
		UpdateText();
	}

	private void MessagesService_AllMessagesRemoved(object sender, EventArgs e)
	{
		UpdateText();
	}

	private void MessagesService_ShowActiveDocumentMessagesOnlyChanged(object sender, EventArgs e)
	{
		UpdateText();
	}

	private void MessagesService_ShowIgnoredMessagesChanged(object sender, EventArgs e)
	{
		UpdateText();
	}

	private void EditorService_ActiveDocumentChanged(IDocument document)
	{
		UpdateText();
	}

	private void UpdateText()
	{
		base.Text = string.Format(TextFormatWithCount, ErrorCount);
	}

	private int ErrorCount
	{
		get
		{
			// Counts only the messages in ActiveMessages, compared against the subclass level. For
			// example, levels Error, Note, Error give 2 when the level is Error and 1 when it is
			// Note.
			IList<IMessage> activeMessages = _messagesService.ActiveMessages;
			return activeMessages.Count((IMessage message) => message.Level == ErrorLevel);
		}
	}

	protected abstract string TextFormatWithCount { get; }

	protected abstract ErrorLevel ErrorLevel { get; }
}
