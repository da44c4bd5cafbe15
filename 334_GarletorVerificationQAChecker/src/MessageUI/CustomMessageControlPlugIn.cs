using System;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.MessagesUI;

namespace Garletor.Verification.QAChecker.MessageUI
{
	[MessageControlPlugIn]
	public class CustomMessageControlPlugIn : IMessageControlPlugIn
	{
		/// <summary>
		/// Determines whether this plug-in supports (can create a control for) the specified
		/// message event.
		/// </summary>
		/// <param name="messageEventArgs">
		/// The message event args that contain the message to check support for.
		/// </param>
		/// <returns>True if this plug-in supports the specified message</returns>
		public bool SupportsMessage(MessageEventArgs messageEventArgs)
		{
			// Only messages whose extended data is QaCheckerCustomMessageData get this custom
			// control; others fall through to the host's default display.
			return messageEventArgs.ExtendedData != null && 
				messageEventArgs.ExtendedData is QaCheckerCustomMessageData;
		}

		/// <summary>
		/// Creates the user control with content for the supplied message event.
		/// </summary>
		/// <param name="messageControlContainer">
		/// The message control container that displays the specified message.
		/// </param>
		/// <param name="messageEventArgs">The message event arguments.</param>
		/// <returns>An initialized user control, ready to be hosted.</returns>
		/// <exception cref="System.ArgumentException">messageEventArgs is not supported by this message control plug-in.</exception>
		public UserControl CreateMessageControl(IMessageControlContainer messageControlContainer,
			MessageEventArgs messageEventArgs, IBilingualDocument bilingualDocument, ISegment sourceSegment,
			ISegment targetSegment)
		{
			// Guards against a host calling this without checking SupportsMessage first, since the
			// control needs the custom message data.
			if (!SupportsMessage(messageEventArgs))
			{
				throw new ArgumentException
					("messageEventArgs is not supported by this message control plug-in", "messageEventArgs");
			}
			
			return new CustomMessageControl(messageEventArgs, bilingualDocument, sourceSegment, targetSegment);
		}
	}
}
