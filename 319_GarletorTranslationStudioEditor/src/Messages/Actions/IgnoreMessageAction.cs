/*
 * Action that ignores the single message selected in the messages view control. It is enabled
 * whenever CanIgnoreSelectedMessage returns true, which is checked at construction and on each
 * ActiveRowChanged. Execute passes the work to the control.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class IgnoreMessageAction : AbstractDynamicAction
{
	private readonly MessagesViewPartControl _control;

	public IgnoreMessageAction(MessagesViewPartControl control) : base("IgnoreMessageAction", StringResources.MessagesActionIgnoreMessage)
	{
		base.ToolTipText = StringResources.IgnoreMessageTooltip;
		_control = control;
		base.Enabled = _control.CanIgnoreSelectedMessage();
		_control.ActiveRowChanged += control_ActiveRowChanged;
	}

	public override void Execute()
	{
		_control.IgnoreSelectedMessage();
	}

	private void control_ActiveRowChanged(object sender, EventArgs e)
	{
		base.Enabled = _control.CanIgnoreSelectedMessage();
	}
}
