using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of the end tag of a tag pair.
    /// </summary>
    [Serializable]
    public class EndTagProperties : AbstractTagProperties, IEndTagProperties
    {
        public EndTagProperties()
        {
        }

        public EndTagProperties(string tagContent)
        {
            TagContent = tagContent;
        }
    }
}
