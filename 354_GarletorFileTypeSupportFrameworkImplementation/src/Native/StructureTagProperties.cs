using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of a structure tag (native markup between paragraphs).
    /// </summary>
    [Serializable]
    public class StructureTagProperties : AbstractTagProperties, IStructureTagProperties
    {
        public StructureTagProperties(string tagContent)
        {
            TagContent = tagContent;
        }
    }
}
