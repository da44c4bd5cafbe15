using System;

namespace Garletor.Tools.Common
{
	/// <summary>
	/// An error that ended a task, with the exception that caused it.
	/// </summary>
	public class Error
	{
		public Error(Exception exception)
		{
			this.Exception = exception;
		}

		public Exception Exception { get; }

		public string Message
		{
			get { return this.Exception?.Message; }
		}

		public override string ToString()
		{
			return this.Message;
		}
	}
}
