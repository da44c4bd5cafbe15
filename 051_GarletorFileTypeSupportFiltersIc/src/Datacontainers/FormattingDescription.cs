#region Using directives

using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Xml;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    using System.Diagnostics;

    /// <summary>
    /// Represent formatting tags
    /// </summary>
    [DebuggerDisplay("{FullTag}#{Formatting}")]
    internal class FormattingDescription : MetadataContainer
    {
        /// <summary>
        /// Formatting item for the tag
        /// </summary>
        public readonly IFormattingGroup Formatting;

        /// <summary>
        /// Holds full tag
        /// </summary>
        public readonly string FullTag;

        /// <summary>
        /// Make this:
        /// - always a tag
        /// - no formatting tag to always output as it is with out with any shortening
        /// </summary>
        /// <param name="formatting"></param>
        /// <param name="formatString"></param>
        /// <param name="styleName"></param>
        public FormattingDescription(IFormattingGroup formatting, string formatString, string styleName)
        {
            // A new description starts out not stored and hideable; callers change IsStored and
            // CanHide afterwards when needed.
            Formatting = formatting;
            FullTag = formatString;
            StyleName = styleName;
            IsStored = false;
            CanHide = true;
        }

        /// <summary>
        /// ShortTag can be null.
        /// Specifies shorter version of tag to use
        /// </summary>
        public string ShortTag { get; set; }

        /// <summary>
        /// End tag will be the same as start tag if this is null
        /// </summary>
        public string CloseTag { get; set; }

        /// <summary>
        /// Style name associated with this tag, can be null
        /// </summary>
        public string StyleName { get; set; }

        /// <summary>
        /// Specifies if the tag is stored
        /// </summary>
        public bool IsStored { get; set; }

        /// <summary>
        /// Defaults to true in the constructor.
        /// </summary>
        public bool CanHide { get; set; }
    }
}
