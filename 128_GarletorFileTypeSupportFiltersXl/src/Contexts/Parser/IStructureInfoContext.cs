using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context holding structure information
	/// </summary>
	internal interface IStructureInfoContext
	{
		/// <summary>
		/// Structure information
		/// </summary>
		IStructureInfo StructureInfo { get; set; }

		/// <summary>
		/// Revert to parent structure element (if any)
		/// </summary>
		void RevertToParent();
	}
}
