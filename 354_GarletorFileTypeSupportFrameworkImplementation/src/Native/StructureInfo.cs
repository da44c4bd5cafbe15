using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// A level of document structure, with the level it is in. A new level gets an id of its own.
    /// </summary>
    [Serializable]
    public class StructureInfo : IStructureInfo
    {
        public StructureInfo()
        {
            Id = Guid.NewGuid().ToString();
        }

        public StructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructure)
            : this()
        {
            ContextInfo = contextInfo;
            MustUseDisplayName = mustUseDisplayName;
            ParentStructure = parentStructure;
        }

        public string Id { get; set; }

        public IContextInfo ContextInfo { get; set; }

        public bool MustUseDisplayName { get; set; }

        public IStructureInfo ParentStructure { get; set; }

        /// <summary>
        /// A copy of this level that keeps its id and shares its parent levels.
        /// </summary>
        public object Clone()
        {
            return new StructureInfo
            {
                Id = Id,
                ContextInfo = (IContextInfo)ContextInfo?.Clone(),
                MustUseDisplayName = MustUseDisplayName,
                ParentStructure = ParentStructure
            };
        }
    }
}
