/*
 * Records the underline kind from the entity's w:val attribute as Underline metadata on the last
 * formatting placeholder held by FormattingContext.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    internal class UnderlineConsumer
    {
        private readonly FormattingContext _formattingContext;

        public UnderlineConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            var formattingPlaceholder = _formattingContext.LastFormattingPlaceholder;

            if (formattingPlaceholder == null)
            {
                return;
            }

            var underlineNameAttribute = entity.Attributes.FirstOrDefault(f => f.Name == "w:val");

            // An underline element without w:val sets nothing; no default underline kind is filled
            // in.
            if (underlineNameAttribute.IsEmpty())
            {
                return;
            }
            
            // The value is stored as written. A value such as none is therefore recorded like any
            // other value rather than clearing earlier underline metadata.
            var underlineAttributeValue = underlineNameAttribute.Value;

            formattingPlaceholder.Properties.SetMetaData(Underline.Name, underlineAttributeValue);
        }
    }
}
