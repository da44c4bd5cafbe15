using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal partial class ParagraphUnitEventsPublisherService
	{
		/// <summary>
		/// Units whose content is written by their own writer (table alternative text, numbering)
		/// have only the unit published.
		/// </summary>
		private static bool SkipContentPublish(IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.Properties.Contexts != null &&
			       SkipContentPublishForParagraphUnitsWithMetaKeys.Any(paragraphUnit.DefaultContextContainsMetadata);
		}
	}
}
