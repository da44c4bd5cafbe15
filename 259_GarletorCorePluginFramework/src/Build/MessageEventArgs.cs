using System;

namespace Garletor.Core.PluginFramework.Build
{
	/// <summary>
	/// Event arguments for messaging events
	/// </summary>
    [Serializable]
	public class MessageEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a new instance without any file source
		/// </summary>
		/// <param name="level">the level of the message</param>
		/// <param name="errorCode">the error code</param>
		/// <param name="message">the message text</param>
		public MessageEventArgs(MessageLevel level, string errorCode, string message) 
			: this(level, errorCode, message, null, -1, -1, -1, -1)
		{
		}

		/// <summary>
		/// Constructs a new instance with file source information
		/// </summary>
		/// <param name="level">the level of the message</param>
		/// <param name="errorCode">the error code</param>
		/// <param name="message">the message text</param>
		/// <param name="file">the file to which the message pertains</param>
		/// <param name="lineNumber">the line number in the source file where the message starts</param>
		/// <param name="columnNumber">the column number in the source file where the message starts</param>
		/// <param name="endLineNumber">the line number in the source file where the message ends</param>
		/// <param name="endColumnNumber">the column number in the source file where the message ends</param>
		public MessageEventArgs(MessageLevel level, string errorCode, string message, string file, int lineNumber, int columnNumber, int endLineNumber, int endColumnNumber)
		{
			// A position of -1 and a null file mean the message has no source location.
			Level = level;
			ErrorCode = errorCode;
			Message = message;
			File = file;
			LineNumber = lineNumber;
			ColumnNumber = columnNumber;
			EndLineNumber = endLineNumber;
			EndColumnNumber = endColumnNumber;
		}

		/// <summary>
		/// Gets or sets the message level
		/// </summary>
		public MessageLevel Level
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the error code
		/// </summary>
		public string ErrorCode
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the message text
		/// </summary>
		public string Message
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the file to which the message pertains
		/// </summary>
		public string File
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the line number in the source file of the start of the code to which the message pertains
		/// </summary>
		public int LineNumber
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the column number in the source file of the start of the code to which the message pertains
		/// </summary>
		public int ColumnNumber
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the line number in the source file of the end of the code to which the message pertains
		/// </summary>
		public int EndLineNumber
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the column number in the source file of the end of the code to which the message pertains
		/// </summary>
		public int EndColumnNumber
		{
			get; set;
		}
	}
}
