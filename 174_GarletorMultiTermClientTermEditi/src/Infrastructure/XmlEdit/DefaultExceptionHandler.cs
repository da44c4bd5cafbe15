/*
 * Forwards error reports to an injected ExceptionHandler and tags message-id reports with this
 * object's runtime type. The handler must be set through the write-only property before any report
 * is made, because every method calls it directly.
 */
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
	public class DefaultExceptionHandler
	{
		private ExceptionHandler _exceptionHandler;

		public virtual ExceptionHandler ExceptionHandler
		{
			set { _exceptionHandler = value; }
		}

		public virtual void handleException(System.Exception e)
		{
			_exceptionHandler.handleException(e);
		}

		public virtual void handleException(string messageId)
		{
			_exceptionHandler.handleException(GetType(), messageId);
		}

		public virtual void handleException(string messageId, object[] arguments)
		{
			_exceptionHandler.handleException(GetType(), messageId, arguments);
		}
	}
}
