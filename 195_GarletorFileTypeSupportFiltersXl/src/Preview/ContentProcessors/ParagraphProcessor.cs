/*
 * Writes one "sig" block per paragraph unit into the shared HTML buffer, after HandleSegments has
 * stripped the segment markers and recorded the navigation entries. The block's id is the
 * paragraph unit id, which matches the values stored in NavigationDictionary.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.ContentProcessors
{
	internal class ParagraphProcessor : ParagraphProcessorBase
	{
		internal void Process(IParagraphUnit paragraphUnit, List<AltTranslation> altTranslations)
		{
			IParagraphUnitProperties paragraphProperties = paragraphUnit.Properties;
			// With no alternative translations the block holds only the localized message;
			// otherwise each translation's prebuilt table follows a line break.
			if (altTranslations.Count == 0)
			{
				HandleSegments(paragraphUnit);
				HtmlContent.AppendLine("<sig id=\"" + paragraphProperties.ParagraphUnitId.Id + "\" class=\"inactiveSegment\">");
				HtmlContent.AppendLine(StringResources.NoAlternativeTranslationsMessage);
				HtmlContent.AppendLine("</sig>");
				return;
			}

			HandleSegments(paragraphUnit);
			HtmlContent.AppendLine("<sig id=\"" + paragraphProperties.ParagraphUnitId.Id + "\" class=\"inactiveSegment\">");
			altTranslations.ForEach(a => AddContent(a.Content));
			HtmlContent.AppendLine("</sig>");
		}
	}
}
