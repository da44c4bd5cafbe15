/*
 * Records on the shared style context that a hidden element was met, and whether it actually hides
 * text. The second flag depends on the element's w:val attribute, or defaults to hidden when that
 * attribute is absent.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style
{
    internal class HiddenPropertyConsumer
    {
        private readonly StyleContext _styleContext;

        public HiddenPropertyConsumer(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public virtual void Consume(Entity entity)
        {
            _styleContext.HiddenElementExists = true;
            // Both flags are assigned on every call, so a later hidden element in the same style
            // overwrites the earlier result.
            _styleContext.HiddenElementIsTrue = GetHiddenPropertyValue(entity);
        }

        private static bool GetHiddenPropertyValue(Entity entity)
        {
            Attribute hiddenAttribute = entity.GetAttributeByName("w:val");
            if (!hiddenAttribute.IsEmpty())
            {
                // Only a parsed value of true counts as hidden; any other outcome of the attribute
                // returns false.
                return hiddenAttribute.GetBooleanValue() == true;
            }

            // If there is no val attribute, w:hidden element means that text is hidden
            return true;
        }
    }
}
