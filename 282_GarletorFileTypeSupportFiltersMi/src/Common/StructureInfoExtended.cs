using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    /// <summary>
    /// Attaches to a structure info its depth in the heading tree.
    /// </summary>
    internal class StructureInfoExtended
    {
        public IStructureInfo StructureInformation { get; private set; }
        public int DepthInHeadingTree { get; private set; }

        internal StructureInfoExtended(IStructureInfo structureInfo, int depthInHeadingTree)
        {
            StructureInformation = structureInfo;
            DepthInHeadingTree = depthInHeadingTree;
        }
    }
}
