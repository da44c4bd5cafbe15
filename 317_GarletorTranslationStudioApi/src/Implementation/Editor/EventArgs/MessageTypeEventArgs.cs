using System;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
	/// <summary>
	/// Arguments to an event which carries a message type.
	/// </summary>
	public class MessageTypeEventArgs:System.EventArgs
	{
		/// <summary>
		/// Constructs a new MessageType event argument given the event message type.
		/// </summary>
		/// <param name="messageType">The event message type.</param>
		public MessageTypeEventArgs(string messageType)
		{
			// Only the constructor sets the message type, so it stays fixed for the life of the
			// argument.
			MessageType = messageType;
		}

		/// <summary>
		/// Gets the event message type.
		/// </summary>
		public string MessageType { get; private set; }
	}
}
