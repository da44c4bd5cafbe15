using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Information a component passes along the content stream for another one, named by a namespace.
    /// </summary>
    public interface ICustomInfoProperties : ICloneable
    {
        string NamespaceUri { get; set; }

        string ValueXml { get; set; }
    }
}
