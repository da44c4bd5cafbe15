/*
 * Turns every error report and confirmation into a browser dialog through a ScriptInvoker. Errors
 * call the script function alert with either the message id or the exception's Message, and
 * confirmations call confirm. The class type and argument arrays are accepted but not used for the
 * text. A confirmation counts as yes only when the script returns a non-null value that casts to
 * boolean true. The static overloads let other code show the same dialogs with its own invoker.
 */
using System.Web;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
	public class EditControllerExceptionHandler : ExceptionHandler
	{
		private const string JS_ALERT = "alert";
		private const string JS_CONFIRM = "confirm";
		private const string JS_WINDOW = "window";

		private ScriptInvoker _scriptInvoker;

		public ScriptInvoker ScriptInvoker
		{
			get{return _scriptInvoker;}
		}


		public EditControllerExceptionHandler(ScriptInvoker scriptInvoker)
		{
			_scriptInvoker = scriptInvoker;
		}

		public virtual bool handleConfirmation(System.Type clazz, string messageId, object[] arguments)
		{
			return confirmMessage(messageId);
		}

		public virtual void handleException(System.Type clazz, string messageId)
		{
			handleException(clazz, messageId, null);
		}

		public virtual void handleException(System.Type clazz, string messageId, object[] arguments)
		{
			alertMessage(messageId);
		}

		public virtual void handleException(System.Exception e)
		{
			alertMessage(e.Message);
		}

		protected internal virtual void alertMessage(string message)
		{
			alertMessage(_scriptInvoker, message);
		}

		protected internal virtual bool confirmMessage(string message)
		{
			return confirmMessage(_scriptInvoker, message);
		}

		public static void alertMessage(ScriptInvoker scriptInvoker, string message)
		{
			scriptInvoker.Call(JS_ALERT, new[] { message });
		}

		public static bool confirmMessage(ScriptInvoker jsWindow, string message)
		{
			object result = jsWindow.Call(JS_CONFIRM, new[] { message });
			return result != null && (bool)result;
		}
	}
}
