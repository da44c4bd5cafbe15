using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Adapter.TagProcessing
{
    /// <summary>
    /// Base class for processors that parse formatting tags and provide
    /// a <see cref="IFormattingGroup"/>
    /// </summary>
    /// <remarks>
    /// Adapters for file types that support parsing formatting tags can in theory use
    /// different formats for these. To avoid adapters needing to be rewritten
    /// for new file types they are implemented as separate components
    /// </remarks>
    public abstract class AbstractFormattingProcessor : AbstractNativeExtractionContentProcessor
    {
        /// <summary>
        /// Parse a formatting tag to create a <see cref="IFormattingGroup"/> that supplies
        /// formatting information
        /// </summary>
        /// <param name="startTag">
        /// content of a formatting tag
        /// </param>
        /// <param name="isOnlyWellKnownFormatting">
        /// Outputs true if the results only contained well documented formatting
        /// tags (i.e. not <see cref="UnknownFormatting"/>)
        /// </param>
        /// <returns>
        /// <see cref="IFormattingGroup"/> populated with formatting details or null
        /// if <paramref name="startTag"/> does not contain any recognised formatting
        /// </returns>
        public abstract IFormattingGroup ParseFormattingTag(string startTag,
            out bool isOnlyWellKnownFormatting);
    }
}
