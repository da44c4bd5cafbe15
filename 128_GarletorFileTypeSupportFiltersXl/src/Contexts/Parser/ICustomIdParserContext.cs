using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context holding info about custom indexes
	/// </summary>
	internal interface ICustomIdParserContext
	{
		/// <summary>
		/// Xliff elements which support custom indexing
		/// </summary>
		IEnumerable<string> ElementsWhichSupportCustomIndex { get; }

		/// <summary>
		/// Get last custom id used for a certain xliff element
		/// </summary>
		/// <param name="xliffElementType">xliff element type</param>
		/// <returns>last custom id</returns>
		int GetLastCustomIdForXliffElement(string xliffElementType);

		/// <summary>
		/// Update last custom id for a certain xliff element
		/// </summary>
		/// <param name="xliffElementType">xliff element type</param>
		/// <param name="value">new custom id value</param>
		void UpdateLastCustomIdForXliffElement(string xliffElementType, int value);
	}
}
