/*
 * Pairs the framework's structure information with its depth in the heading tree. Both values are
 * fixed at construction, and the internal constructor limits creation to this assembly.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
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
