/*
 * Holds the current structure info and lets callers step back to its parent when a nested
 * structure ends.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates the StructureInfo object
	/// </summary>
	internal class StructureInfoContext : IStructureInfoContext
	{
		#region IStructureInfoContext implementation

		public IStructureInfo StructureInfo { get; set; }

		public void RevertToParent()
		{
			// Throws NullReferenceException when StructureInfo is null.
			StructureInfo = StructureInfo.ParentStructure;
		}

		#endregion

	}
}
