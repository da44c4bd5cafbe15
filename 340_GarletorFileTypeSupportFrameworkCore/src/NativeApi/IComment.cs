using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A comment on content.
    /// </summary>
    public interface IComment : IMetaDataContainer, ICloneable
    {
        string Text { get; set; }

        string Author { get; set; }

        DateTime Date { get; set; }

        /// <summary>
        /// True when <see cref="Date"/> was set.
        /// </summary>
        bool DateSpecified { get; set; }

        Severity Severity { get; set; }

        string Version { get; set; }
    }
}
