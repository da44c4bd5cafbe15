using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Information a component passes along the content stream for another one, named by a namespace.
    /// </summary>
    [Serializable]
    public class CustomInfoProperties : ICustomInfoProperties
    {
        public string NamespaceUri { get; set; }

        public string ValueXml { get; set; }

        public object Clone() => MemberwiseClone();
    }
}
