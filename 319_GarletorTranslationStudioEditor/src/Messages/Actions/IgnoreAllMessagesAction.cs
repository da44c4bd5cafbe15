/*
 * Action that asks the messages view control to ignore the selected message's type.
 * CanIgnoreSelectedMessageType sets the enabled state at construction and after each active row
 * change. Execute only hands the work to the control.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class IgnoreAllMessagesAction : AbstractDynamicAction
{
	private readonly MessagesViewPartControl _control;

	public IgnoreAllMessagesAction(MessagesViewPartControl control) : base("IgnoreAllMessageAction", StringResources.MessagesActionIgnoreAllMessages)
	{
		base.ToolTipText = StringResources.IgnoreAllMessagesTooltip;
		_control = control;
		base.Enabled = _control.CanIgnoreSelectedMessageType();
		_control.ActiveRowChanged += control_ActiveRowChanged;
	}

	public override void Execute()
	{
		_control.IgnoreSelectedMessageType();
	}

	private void control_ActiveRowChanged(object sender, EventArgs e)
	{
		base.Enabled = _control.CanIgnoreSelectedMessageType();
	}
}
