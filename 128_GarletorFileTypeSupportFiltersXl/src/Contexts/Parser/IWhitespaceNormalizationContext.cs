namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context holding info about whitespace normalization
	/// </summary>
	internal interface IWhitespaceNormalizationContext
	{
		/// <summary>
		/// Determines if xml:space="preserve" exists in group element
		/// </summary>
		bool XmlSpacePreserveExistsInGroupElement { get; set; }

		/// <summary>
		/// The group flag of each enclosing group, restored when a nested group ends
		/// </summary>
		System.Collections.Generic.Stack<bool> XmlSpacePreserveInEnclosingGroups { get; }

		/// <summary>
		/// Determines if xml:space="preserve" exists in file element
		/// </summary>
		bool XmlSpacePreserveExistsInFileElement { get; set; }

		/// <summary>
		/// Determines if xml:space="preserve" exists in trans-unit element
		/// </summary>
		bool XmlSpacePreserveExistsInTransUnitElement { get; set; }

		/// <summary>
		/// Determines whether spaces should be preserved or not
		/// </summary>
		/// <returns>true if spaces should be preserved, false otherwise</returns>
		bool PreserveSpaces();
	}
}
