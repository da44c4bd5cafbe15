/*
 * Describes an aborted edit operation with a source string, a message string and the document it
 * applies to.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class EditOperationAbortedEventArgs : EventArgs
	{
		private IDocument _Document;
		private string _Source;
		private string _Message;

		public EditOperationAbortedEventArgs()
		{
		}

		/// <summary>
		/// Sets only the source and the message; Document stays null unless its setter is called.
		/// </summary>
		public EditOperationAbortedEventArgs(string source, string message)
		{
			_Source = source;
			_Message = message;
		}

		public IDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				_Document = value;
			}
		}

		public string Source
		{
			get
			{
				return _Source;
			}
			set
			{
				_Source = value;
			}
		}
		
		public string Message
		{
			get
			{
				return _Message;
			}
			set
			{
				_Message = value;
			}
		}
	}
}
