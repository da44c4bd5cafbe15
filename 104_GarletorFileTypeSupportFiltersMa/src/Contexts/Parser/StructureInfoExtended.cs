/*
 * Pairs a structure info with a heading index; the default of 0 marks content that
 * ContextInfoContext returns directly as a parent.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser
{
	internal class StructureInfoExtended
	{
		public StructureInfoExtended(IStructureInfo structureInfo, int headingIndex = 0)
		{
			StructureInfo = structureInfo;
			HeadingIndex = headingIndex;
		}

		public IStructureInfo StructureInfo { get; }
		public int HeadingIndex { get; }
	}
}
