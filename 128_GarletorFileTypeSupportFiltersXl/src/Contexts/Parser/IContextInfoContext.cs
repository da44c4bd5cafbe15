using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context information container
	/// </summary>
	internal interface IContextInfoContext
	{
		/// <summary>
		/// Enter a child context
		/// </summary>
		/// <param name="contextInfo">context information</param>
		void EnterContext(Framework.NativeApi.IContextInfo contextInfo);

		/// <summary>
		/// Leave current context.
		/// Switch to parent context if current context has one
		/// </summary>
		void LeaveCurrentContext();

		/// <summary>
		/// Enumerate all current contexts visible from the outer level
		/// </summary>
		/// <returns>all current contexts</returns>
		IEnumerable<Framework.NativeApi.IContextInfo> EnumerateContexts();
	}
}
