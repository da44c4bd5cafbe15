/*
 * Check-style action that switches the message list between all documents and the active document
 * only. The choice is stored in the message service's ShowActiveDocumentMessagesOnly flag.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class ShowActiveDocumentCommentsOnlyAction : AbstractDynamicAction
{
	private readonly IMessagesService _messagesService;

	public ShowActiveDocumentCommentsOnlyAction(IMessagesService messagesService) : base("MessagesShowActiveDocumentOnlyAction", StringResources.MessagesShowActiveDocumentOnlyAction)
	{
		base.Style = ActionStyle.Check;
		base.Icon = ImageResources.Document;
		base.ToolTipText = StringResources.MessagesShowActiveDocumentOnlyTip;
		// Starts checked without reading the service, so the check mark matches the service only
		// after ShowActiveDocumentMessagesOnlyChanged fires.
		base.Checked = true;
		_messagesService = messagesService;
		_messagesService.ShowActiveDocumentMessagesOnlyChanged += MessagesService_ShowActiveDocumentMessagesOnlyChanged;
	}

	private void MessagesService_ShowActiveDocumentMessagesOnlyChanged(object sender, EventArgs e)
	{
		base.Checked = _messagesService.ShowActiveDocumentMessagesOnly;
	}

	public override void Execute()
	{
		// Writes the current check state to the service; the service's change event then copies
		// the stored value back into Checked.
		_messagesService.ShowActiveDocumentMessagesOnly = base.Checked;
	}
}
