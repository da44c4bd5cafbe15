using System.Collections.Generic;
using System.Diagnostics;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// Represents a fragment of the content in ICML document
    /// </summary>
    [DebuggerDisplay("[{Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.Text?\"T\":Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.InLineTag?\"I\":Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.ContextInfo?\"C\":Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.StructureTag?\"S\":Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.StartFormattingTag || Type==Garletor.FileTypeSupport.Filters.Icml.DynamicParser.TypeOutput.EndFormattingTag?\"F\":string.Empty}]:{TagContent}#{Formatting}")]
    internal sealed class WriterPart : MetadataContainer
    {
        /// <summary>
        /// Gets or sets the formatting.
        /// </summary>
        /// <value>The formatting.</value>
        public IFormattingGroup Formatting { get; set; }

        /// <summary>
        /// Gets or sets the content of the tag.
        /// </summary>
        /// <value>The content of the tag.</value>
        public string TagContent { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public TypeOutput Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the style.
        /// </summary>
        /// <value>The name of the style.</value>
        public string StyleName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is forced.
        /// </summary>
        /// <value><c>true</c> if this instance is forced; otherwise, <c>false</c>.</value>
        public bool IsForced { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is inline tag in the content.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is inline tag in the content; otherwise, <c>false</c>.
        /// </value>
        public bool IsInlineTagInContent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriterPart"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="content">The content.</param>
        public WriterPart(TypeOutput type, string content)
            : this(type, content, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriterPart"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="content">The content.</param>
        /// <param name="formatting">The formatting.</param>
        /// <param name="metaData"></param>
        public WriterPart(TypeOutput type, string content, IFormattingGroup formatting, IEnumerable<KeyValuePair<string, string>> metaData)
            : base(metaData)
        {
            // Formatting and metadata may both be null when the two-argument constructor is used;
            // readers of Formatting must allow for that.
            Type = type;
            TagContent = content;
            Formatting = formatting;
            // New fragments start neither forced nor marked as inline-in-content; callers set
            // these flags afterwards when needed.
            IsForced = false;
            // Style name is not set by any constructor and stays null until assigned.
            IsInlineTagInContent = false;
        }
    }
}
