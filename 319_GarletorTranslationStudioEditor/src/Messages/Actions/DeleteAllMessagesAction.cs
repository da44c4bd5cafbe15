/*
 * Toolbar action that clears every message from the message service. It is enabled only while the
 * service holds at least one message. OnInit sets the enabled state once, and it is refreshed
 * whenever messages are added, removed or all removed.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class DeleteAllMessagesAction : AbstractAction
{
	private readonly IMessagesService _messagesService;

	public DeleteAllMessagesAction(IMessagesService messagesService)
	{
		_messagesService = messagesService;
	}

	protected override void OnInit()
	{
		UpdateEnabled();
		_messagesService.MessagesAdded += _messagesService_MessagesAdded;
		_messagesService.MessagesRemoved += _messagesService_MessagesRemoved;
		_messagesService.AllMessagesRemoved += _messagesService_AllMessagesRemoved;
	}

	private void _messagesService_AllMessagesRemoved(object sender, EventArgs e)
	{
		UpdateEnabled();
	}

	private void _messagesService_MessagesRemoved(object sender, MessagesEventArgs e)
	{
		UpdateEnabled();
	}

	private void _messagesService_MessagesAdded(object sender, MessagesEventArgs e)
	{
		UpdateEnabled();
	}

	public override void Execute()
	{
		// Calls RestoreAllMessages and then RemoveAll, in that order, on the same service.
		_messagesService.RestoreAllMessages();
		_messagesService.RemoveAll();
	}

	private void UpdateEnabled()
	{
		// A null Messages list and an empty list both leave the action disabled.
		base.Enabled = _messagesService.Messages != null && _messagesService.Messages.Any();
	}
}
