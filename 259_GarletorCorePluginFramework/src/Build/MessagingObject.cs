using System;

namespace Garletor.Core.PluginFramework.Build
{
	/// <summary>
	/// Provides functionality for reporting various message types
	/// </summary>
	public class MessagingObject
	{
		/// <summary>
		/// Event which is raised when a message is sent
		/// </summary>
		public event EventHandler<MessageEventArgs> Message;

		/// <summary>
		/// Counters are public-settable, so callers can read, adjust or reset them between runs.
		/// They only grow through OnMessage.
		/// </summary>
		private int _errorMessageCount;
		/// <summary>
		/// Returns the number of error messages that have been logged
		/// </summary>
		public int ErrorMessageCount
		{
			get
			{
				return (_errorMessageCount);
			}
			set
			{
				_errorMessageCount = value;
			}
		}

		private int _warningMessageCount;
		/// <summary>
		/// Returns the number of warning messages that have been logged
		/// </summary>
		public int WarningMessageCount
		{
			get
			{
				return (_warningMessageCount);
			}
			set
			{
				_warningMessageCount = value;
			}
		}

		private int _infoMessageCount;
		/// <summary>
		/// Returns the number of info messages that have been logged
		/// </summary>
		public int InfoMessageCount
		{
			get
			{
				return (_infoMessageCount);
			}
			set
			{
				_infoMessageCount = value;
			}
		}

		/// <summary>
		/// Raises a message event
		/// </summary>
		/// <param name="level">the level of the message</param>
		/// <param name="errorCode">the error code</param>
		/// <param name="message">the message text</param>
		protected virtual void OnMessage(MessageLevel level, string errorCode, string message)
		{
			// The count rises before handlers run, so a handler already sees its own message in
			// ErrorMessageCount. Messages count even when nobody is subscribed.
			IncrementCount(level);

			// Reads the event field once per check. A handler removed on another thread between
			// the check and the call could still be invoked or be null.
			if (Message != null)
			{
				Message(this, new MessageEventArgs(level, errorCode, message));
			}
		}

		/// <summary>
		/// Raises a message event
		/// </summary>
		/// <param name="level">the level of the message</param>
		/// <param name="errorCode">the error code</param>
		/// <param name="message">the error message text</param>
		/// <param name="file">the file to which the message pertains</param>
		/// <param name="lineNumber">the line number in the source file where the message starts</param>
		/// <param name="columnNumber">the column number in the source file where the message starts</param>
		/// <param name="endLineNumber">the line number in the source file where the message ends</param>
		/// <param name="endColumnNumber">the column number in the source file where the message ends</param>
		protected virtual void OnMessage(MessageLevel level, string errorCode, string message, string file, int lineNumber, int columnNumber, int endLineNumber, int endColumnNumber)
		{
			// Same counting rule as the overload without a location.
			IncrementCount(level);

			if (Message != null)
			{
				Message(this, new MessageEventArgs(level, errorCode, message, file, lineNumber, columnNumber, endLineNumber, endColumnNumber));
			}
		}

		/// <summary>
		/// Increments the count of messages at a certain level
		/// </summary>
		/// <param name="level">the level of message for which to update the message count</param>
		private void IncrementCount(MessageLevel level)
		{
			// Every level other than Error and Warning, including any added later, counts as info.
			MessageLevel e = level;
			switch (e)
			{
			case MessageLevel.Error:
				ErrorMessageCount++;
				break;
			case MessageLevel.Warning:
				WarningMessageCount++;
				break;
			default:
				InfoMessageCount++;
				break;
			}
		}

		/// <summary>
		/// Resets all message counts
		/// </summary>
		public void ResetCounts()
		{
			// Only the counts are reset. Event subscribers stay attached.
			ErrorMessageCount = 0;
			WarningMessageCount = 0;
			InfoMessageCount = 0;
		}
	}
}
