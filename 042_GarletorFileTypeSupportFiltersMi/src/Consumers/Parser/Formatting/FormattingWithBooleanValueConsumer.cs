/*
 * Writes an on/off run property onto the current formatting placeholder under a key the caller
 * chooses, as "True" or "False". End tags, and calls made while no placeholder is open, set
 * nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// A run property that is on or off (w:b, w:i, w:vanish, …): on unless its w:val says false.
    /// </summary>
    internal class FormattingWithBooleanValueConsumer
    {
        private readonly FormattingContext _formattingContext;

        public FormattingWithBooleanValueConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        /// <summary>
        /// The caller passes the metadata key, so one instance serves every on/off property, each
        /// under its own name.
        /// </summary>
        public virtual void Consume(Entity entity, string formattingName)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            if (placeholder == null || entity.IsEndTag())
            {
                return;
            }

            placeholder.Properties.SetMetaData(formattingName, IsOn(entity.GetAttributeValue("w:val")).ToString());
        }

        private static bool IsOn(string value)
        {
            // A missing w:val means on. "0", "false", "off" and "none" mean off, and anything
            // else, such as "true" or "1", means on.
            return value == null || !(value == "0" || value == "false" || value == "off" || value == "none");
        }
    }
}
