using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The contexts content is in, outermost first, with its place in the document structure.
    /// </summary>
    public interface IContextProperties : ICloneable
    {
        IList<IContextInfo> Contexts { get; }

        IStructureInfo StructureInfo { get; set; }
    }
}
