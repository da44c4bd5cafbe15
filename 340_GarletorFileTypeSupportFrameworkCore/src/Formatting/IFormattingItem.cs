using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// One kind of formatting (bold, font size, ...) with its value.
    /// </summary>
    public interface IFormattingItem : ICloneable
    {
        /// <summary>
        /// The name of the formatting; a group holds one item of each name.
        /// </summary>
        string FormattingName { get; }

        /// <summary>
        /// The value as text, as it is stored.
        /// </summary>
        string StringValue { get; set; }

        void AcceptVisitor(IFormattingVisitor visitor);
    }
}
