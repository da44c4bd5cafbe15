using System;
namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
	/// <summary>
	/// An exceptionhandler used by the script for handling various exception
	///
	/// Version: 1.0<br/>
	/// </summary>
	public interface ExceptionHandler
	{
		/// <summary>
		/// handleConfirmation(Type clazz, string messageId, object[] arguments)<br/>
		///
		///
		///
		/// </summary>
		bool handleConfirmation(Type clazz, string messageId, object[] arguments);

		/// <summary>
		/// handleException(Exception e).
		///
		///
		///
		/// </summary>
		void handleException(Exception e);

		/// <summary>
		///  handleException(Type clazz, string messageId).
		///
		///
		///
		/// </summary>
		void handleException(Type clazz, string messageId);

		/// <summary>
		/// handleException(Type clazz, string messageId, object[] arguments)<br/>
		///
        ///
		///
		/// </summary>
		void handleException(Type clazz, string messageId, object[] arguments);

		/// <summary>
		/// gets the ScriptInvoker
		/// </summary>
		/// <returns>ScriptInvoker</returns>
		Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit.ScriptInvoker ScriptInvoker
		{
			// Read-only: implementers expose the invoker but callers cannot replace it. The type
			// is written fully qualified because it lives in the Infrastructure.XmlEdit namespace,
			// whose casing differs from this file's xmledit namespace, so a using directive for
			// this namespace alone would not resolve it.
			get; 
		}
    }
}
