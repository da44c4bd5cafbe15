using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of a text item.
    /// </summary>
    public interface ITextProperties : ICloneable
    {
        string Text { get; set; }
    }
}
