using System;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception
{
	/// <summary>
	/// The term editing framework's own error: a message for the user, and where there is one the
	/// exception that caused it.
	/// </summary>
	public class DrarovexException : Exception
	{
		public DrarovexException(string message) : base(message)
		{
		}

		public DrarovexException(string message, Exception cause) : base(message, cause)
		{
		}

		/// <summary>
		/// The values the message was made from, for callers that show them apart; null when there
		/// are none.
		/// </summary>
		public object[] Arguments { get; protected set; }
	}
}
