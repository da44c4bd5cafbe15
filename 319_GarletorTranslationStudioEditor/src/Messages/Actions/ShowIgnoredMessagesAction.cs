/*
 * Check-style action that toggles whether ignored messages are listed, mirroring the service's
 * ShowIgnoredMessages flag.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class ShowIgnoredMessagesAction : AbstractDynamicAction
{
	private readonly IMessagesService _messagesService;

	public ShowIgnoredMessagesAction(IMessagesService messagesService) : base("MessagesShowIgnoredMessagesAction", StringResources.MessagesShowIgnoredMessagesAction)
	{
		base.Style = ActionStyle.Check;
		base.Icon = ImageResources.Document;
		base.ToolTipText = StringResources.MessagesShowIgnoredMessagesTip;
		// Starts unchecked without reading the service, and is synced from the service only when
		// ShowIgnoredMessagesChanged fires.
		base.Checked = false;
		_messagesService = messagesService;
		_messagesService.ShowIgnoredMessagesChanged += MessagesService_ShowIgnoredMessagesChanged;
	}

	private void MessagesService_ShowIgnoredMessagesChanged(object sender, EventArgs e)
	{
		base.Checked = _messagesService.ShowIgnoredMessages;
	}

	public override void Execute()
	{
		// Pushes the check state into the service, whose change event then sets Checked back to
		// the stored value.
		_messagesService.ShowIgnoredMessages = base.Checked;
	}
}
