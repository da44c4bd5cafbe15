/*
 * Records on the current formatting placeholder whether capitals or small capitals are on, read
 * from the w:val attribute of a w:caps or w:smallCaps element. Nothing is recorded while no
 * placeholder is open, or for an end tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// Capitals and small capitals (w:caps, w:smallCaps): on unless their w:val says false.
    /// </summary>
    internal class CapsConsumer
    {
        private readonly FormattingContext _formattingContext;

        public CapsConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            if (placeholder == null || entity.IsEndTag())
            {
                return;
            }

            var value = entity.GetAttributeValue("w:val");
            // A missing w:val means on. Only "0", "false" and "off" turn it off, so "true", "1" or
            // any other text counts as on.
            var isOn = value == null || !(value == "0" || value == "false" || value == "off");
            // The element name picks the key: w:smallCaps gives "smallCaps", and any other name
            // gives "caps". The value is what bool.ToString writes, "True" or "False".
            placeholder.Properties.SetMetaData(entity.Name == "w:smallCaps" ? "smallCaps" : "caps", isOn.ToString());
        }
    }
}
