using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.TranslationStudio.Editor.Messages.Verification;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// The details of the messages view's active message: its severity, verifier and text, or the control the
	/// verifier's message control plug-in makes for it, with buttons to go to the previous or next message, apply the
	/// verifier's suggested change and undo an edit of the segment.
	/// </summary>
	internal class MessageDetailsWindow : Form, IMessageDetailsWindow, IMessageControlContainer
	{
		private readonly MessagesViewPart _owner;
		private readonly MessageControlManager _messageControlManager = new MessageControlManager();
		private UserControl _messageControl;
		private MessageViewModel _shownMessage;
		private readonly TextBox _details;
		private readonly FlowLayoutPanel _buttons;

		public MessageDetailsWindow(MessagesViewPart owner)
		{
			_owner = owner;
			Size = new System.Drawing.Size(480, 260);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			_details = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
			_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			AddButton(StringResources.MessagesActionResetMessage, owner.ResetCommand);
			AddButton(StringResources.MessagesActionChangeMessage, owner.ChangeCommand);
			AddButton(StringResources.MessagesActionNextMessage, owner.MoveNextCommand);
			AddButton(StringResources.MessagesActionPreviousMessage, owner.MovePreviousCommand);
			Controls.Add(_details);
			Controls.Add(_buttons);
			_owner.PropertyChanged += Owner_PropertyChanged;
			ShowActiveMessage();
		}

		private Button AddButton(string text, ICommand command)
		{
			var button = new Button { Text = text, AutoSize = true, Tag = command };
			button.Click += (sender, e) =>
			{
				if (command.CanExecute(null))
				{
					command.Execute(null);
				}
			};
			_buttons.Controls.Add(button);
			return button;
		}

		private void Owner_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ActiveMessage" || e.PropertyName == "CommandInvalidationToken")
			{
				ShowActiveMessage();
			}
		}

		private void ShowActiveMessage()
		{
			Text = _owner.MessageTitle;
			var message = _owner.ActiveMessage?.Message;
			_details.Text = message == null ? string.Empty : message.Level + Environment.NewLine + message.Origin + Environment.NewLine + message.Text;
			if (!ReferenceEquals(_shownMessage, _owner.ActiveMessage))
			{
				_shownMessage = _owner.ActiveMessage;
				ShowMessageControl(message as VerificationMessage);
			}
			foreach (Button button in _buttons.Controls)
			{
				button.Enabled = ((ICommand)button.Tag).CanExecute(null);
			}
		}

		/// <summary>
		/// The control of the plug-in that supports the verification message (for one whose verifier suggests a
		/// change, the owner applies it); the message's text where none does.
		/// </summary>
		private void ShowMessageControl(VerificationMessage message)
		{
			if (_messageControl != null)
			{
				Controls.Remove(_messageControl);
				_messageControl.Dispose();
				_messageControl = null;
			}
			var document = message?.Document?.NativeBilingualDocument;
			if (document != null && _messageControlManager.SupportsMessage(message.MessageEventArgs))
			{
				_messageControl = _messageControlManager.CreateMessageControl(this, message.MessageEventArgs, document);
			}
			_owner.SuggestionProvider = _messageControl as ISuggestionProvider;
			_owner.SegmentChangedAware = _messageControl as ISegmentChangedAware;
			_details.Visible = _messageControl == null;
			if (_messageControl != null)
			{
				_messageControl.Dock = DockStyle.Fill;
				Controls.Add(_messageControl);
				_messageControl.BringToFront();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			_owner.PropertyChanged -= Owner_PropertyChanged;
			_owner.OnWindowClosed();
			base.OnFormClosed(e);
		}
	}
}
