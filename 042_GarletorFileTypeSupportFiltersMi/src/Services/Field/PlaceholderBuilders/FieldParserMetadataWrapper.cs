/*
 * Holds a field parser context and a placeholder tag together so both can be passed around as one
 * object. Each property is set once in the constructor and is read-only after that.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    /// <summary>
    /// A wrapper class to pass around <see cref="IPlaceholderTag"/> and <see cref="Context.Field.FieldParserContext"/>
    /// </summary>
    internal class FieldParserMetadataWrapper
    {
        public FieldParserContext FieldParserContext { get; private set; }
        public IPlaceholderTag PlaceholderTag { get; private set; }

        /// <summary>
        /// Neither argument is checked, so either property may be null.
        /// </summary>
        public FieldParserMetadataWrapper(FieldParserContext fieldParserContext, IPlaceholderTag tag)
        {
            this.FieldParserContext = fieldParserContext;
            this.PlaceholderTag = tag;
        }
    }
}
