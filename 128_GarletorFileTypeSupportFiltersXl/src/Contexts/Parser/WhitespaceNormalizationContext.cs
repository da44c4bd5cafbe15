/*
 * Records whether xml:space preserve appeared on the file, group and unit-level elements. It
 * reports that spaces are preserved if any of these levels set it.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates the settings for Whitespace handling
	/// </summary>
	internal class WhitespaceNormalizationContext : IWhitespaceNormalizationContext
	{
		public bool XmlSpacePreserveExistsInGroupElement { get; set; }
		public System.Collections.Generic.Stack<bool> XmlSpacePreserveInEnclosingGroups { get; } = new System.Collections.Generic.Stack<bool>();
		public bool XmlSpacePreserveExistsInFileElement { get; set; }
		public bool XmlSpacePreserveExistsInTransUnitElement { get; set; }

		public bool PreserveSpaces()
		{
			// For example, file false, group true and unit false gives true.
			return XmlSpacePreserveExistsInFileElement || XmlSpacePreserveExistsInGroupElement ||
				   XmlSpacePreserveExistsInTransUnitElement;
		}
	}
}
