/*
 * Treats an entity as numbering only when it is a "w:numId" element whose "w:val" attribute parses
 * as a whole number above zero, so "0", an empty value or "abc" all give false.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class NumberingService
    {
        public virtual bool IsNumberingEntity(Entity entity)
        {
            if (entity.Name != "w:numId")
            {
                return false;
            }

            Infrastructure.MarkupReader.Attribute numberingAttribute = entity.GetAttributeByName("w:val");
            if (numberingAttribute.IsEmpty())
            {
                return false;
            }

            int numId;
            bool isInt = int.TryParse(numberingAttribute.Value, out numId);

            return isInt && numId > 0;
        }
    }
}
