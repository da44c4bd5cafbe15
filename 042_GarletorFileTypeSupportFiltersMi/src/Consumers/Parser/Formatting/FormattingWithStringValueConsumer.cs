/*
 * Copies the value of one attribute of a run property element onto the current formatting
 * placeholder. The caller names both the attribute and the metadata key.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// A run property with a value (w:color, w:highlight, …): the value of the given attribute.
    /// </summary>
    internal class FormattingWithStringValueConsumer
    {
        private readonly FormattingContext _formattingContext;

        public FormattingWithStringValueConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        /// <summary>
        /// For example, the key for w:color may be read from its w:val attribute. A missing or
        /// empty attribute, or no open placeholder, leaves the placeholder unchanged. End tags are
        /// not skipped here; they set something only if they carry the attribute.
        /// </summary>
        public virtual void Consume(Entity entity, string formattingName, string attributeName)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            var value = entity.GetAttributeValue(attributeName);
            if (placeholder == null || string.IsNullOrEmpty(value))
            {
                return;
            }

            placeholder.Properties.SetMetaData(formattingName, value);
        }
    }
}
