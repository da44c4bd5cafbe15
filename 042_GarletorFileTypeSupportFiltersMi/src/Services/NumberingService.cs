/*
 * Recognises w:numId entities that point to real numbering. The result is true only when w:val is
 * not empty and parses as a positive integer: "3" gives true, while "0", "-1" or "abc" give false.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class NumberingService
    {
		public virtual bool IsNumberingEntity(Entity entity)
		{
			if (entity.Name != "w:numId")
			{
				return false;
			}
			var val = entity.GetAttributeByName("w:val");
			if (val.IsEmpty())
			{
				return false;
			}
			int number;
			var parsed = int.TryParse(val.Value, out number);
			return parsed && number > 0;
		}
    }
}
