/*
 * Action that restores the one selected message through the messages view control.
 * CanRestoreSelectedMessage decides whether it is enabled. That check runs in the constructor and
 * again whenever the control raises ActiveRowChanged.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class RestoreMessageAction : AbstractDynamicAction
{
	private readonly MessagesViewPartControl _control;

	public RestoreMessageAction(MessagesViewPartControl control) : base("RestoreMessageAction", StringResources.MessagesActionRestoreMessage)
	{
		base.ToolTipText = StringResources.RestoreMessageTooltip;
		_control = control;
		base.Enabled = _control.CanRestoreSelectedMessage();
		_control.ActiveRowChanged += control_ActiveRowChanged;
	}

	public override void Execute()
	{
		_control.RestoreSelectedMessage();
	}

	private void control_ActiveRowChanged(object sender, EventArgs e)
	{
		base.Enabled = _control.CanRestoreSelectedMessage();
	}
}
