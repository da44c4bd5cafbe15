/*
 * Action that deletes the message selected in the messages view control. Its enabled state follows
 * HasSelectedMessage, which is read in the constructor and again on each ActiveRowChanged. The
 * action is therefore disabled when no row is selected.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class DeleteMessageAction : AbstractDynamicAction
{
	private readonly MessagesViewPartControl _control;

	public DeleteMessageAction(MessagesViewPartControl control) : base("DeleteMessageAction", StringResources.MessagesActionDelete)
	{
		base.Icon = ImageResources.Message_Delete;
		base.ToolTipText = StringResources.MessageDeleteTooltip;
		_control = control;
		base.Enabled = _control.HasSelectedMessage;
		_control.ActiveRowChanged += control_ActiveRowChanged;
	}

	public override void Execute()
	{
		_control.Message_Delete();
	}

	private void control_ActiveRowChanged(object sender, EventArgs e)
	{
		base.Enabled = _control.HasSelectedMessage;
	}
}
