using System.Collections.Generic;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Parser
{
	/// <summary>
	/// Xliff to SDLXLIFF converter
	/// </summary>
	internal interface IXliffTraverser
	{
		/// <summary>
		/// Traverse the provided Xliff document in a hierarchical semi-tree-pattern
		/// Imaginary elements : mrk, sm, em, ph, pc etc..
		/// are not explicitly published
		/// </summary>
		/// <param name="xliffDocument">document to traverse</param>
		void Traverse(XliffDocument xliffDocument);

		/// <summary>
		/// Traverse a xliff container (seg-source, source or target)
		/// </summary>
		/// <param name="contentContainer">container contents</param>
		void TraverseContainer(IEnumerable<object> contentContainer);
	}
}
