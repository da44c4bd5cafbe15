/*
 * Command-bar action that asks the messages view control to show the details of the selected
 * message. It takes its first enabled state from the control's selection when constructed, and
 * re-evaluates it each time the control's active row changes.
 */
using Garletor.Desktop.Platform.CommandBars;
using System;

namespace Garletor.TranslationStudio.Editor.Messages.Actions
{
	internal class ShowMessageDetailsAction : AbstractDynamicAction
	{
		private readonly MessagesViewPartControl _control;

		public ShowMessageDetailsAction(MessagesViewPartControl control): base("show-message-details-id", StringResources.MessagesActionShowMessageDetails)
		{
			ToolTipText = StringResources.ShowMessageDetailsTooltip;

			_control = control;
			Enabled = _control.HasSelectedMessage;
			_control.ActiveRowChanged += control_ActiveRowChanged;
		}

		public override void Execute()
		{
			_control.View_Message_Details(this);
		}

		private void control_ActiveRowChanged(object sender, EventArgs e)
		{
			Enabled = _control.HasSelectedVerificationMessage;
		}
	}
}
