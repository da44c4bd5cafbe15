/*
 * Action that restores the selected message's type through the messages view control by calling
 * RestoreSelectedMessageType. Its enabled state is read from CanRestoreSelectedMessageType when
 * the action is constructed and again after each active row change.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class RestoreAllMessagesAction : AbstractDynamicAction
{
	private readonly MessagesViewPartControl _control;

	public RestoreAllMessagesAction(MessagesViewPartControl control) : base("RestoreAllMessageAction", StringResources.MessagesActionRestoreAllMessages)
	{
		base.ToolTipText = StringResources.RestoreAllMessagesTooltip;
		_control = control;
		base.Enabled = _control.CanRestoreSelectedMessageType();
		_control.ActiveRowChanged += control_ActiveRowChanged;
	}

	public override void Execute()
	{
		_control.RestoreSelectedMessageType();
	}

	private void control_ActiveRowChanged(object sender, EventArgs e)
	{
		base.Enabled = _control.CanRestoreSelectedMessageType();
	}
}
