using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// The contexts content is in, outermost first, with its place in the document structure.
    /// </summary>
    [Serializable]
    public class ContextProperties : IContextProperties
    {
        private List<IContextInfo> _contexts = new List<IContextInfo>();

        public IList<IContextInfo> Contexts => _contexts;

        public IStructureInfo StructureInfo { get; set; }

        public object Clone()
        {
            return new ContextProperties
            {
                _contexts = _contexts.Select(c => (IContextInfo)c.Clone()).ToList(),
                StructureInfo = (IStructureInfo)StructureInfo?.Clone()
            };
        }
    }
}
