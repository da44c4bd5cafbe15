using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A level of document structure (a section, a list, a table), with the level it is in.
    /// </summary>
    public interface IStructureInfo : ICloneable
    {
        string Id { get; set; }

        IContextInfo ContextInfo { get; set; }

        /// <summary>
        /// True when the editor must show the display name of the context for this level.
        /// </summary>
        bool MustUseDisplayName { get; set; }

        IStructureInfo ParentStructure { get; set; }
    }
}
