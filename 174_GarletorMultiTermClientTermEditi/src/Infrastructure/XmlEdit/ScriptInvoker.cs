namespace Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit
{
	public class ScriptInvoker
	{
		/// <summary>
		/// Invokes a script by the given name (htmlescaped) and passes it the given arguments (htmlescaped)
		/// </summary>
		/// <param name="function">name of the script to be called, htmlescape</param>
		/// <param name="args">objects to pass as arguments, htmlescape</param>
		/// <returns>object result of the invocation</returns>
		public virtual object Call(string function, object[] args)
		{
			// This base implementation always returns null, so callers get a result only from an
			// override.
			return null;
		}
	}
}
