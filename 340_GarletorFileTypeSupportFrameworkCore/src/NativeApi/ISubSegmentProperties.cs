using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A localizable part of a tag's content: where it starts and how long it is, with its contexts.
    /// </summary>
    public interface ISubSegmentProperties : ICloneable
    {
        int StartOffset { get; set; }

        int Length { get; set; }

        IContextProperties Contexts { get; set; }
    }
}
