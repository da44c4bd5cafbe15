/*
 * Turns an XLIFF code point element into a placeholder and adds it to whichever container the
 * paragraph unit builder currently points at. The element's numeric code is formatted once as
 * hexadecimal. That one string is used both to build the tag content and as the text the
 * placeholder shows.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// A code point (a character XML cannot hold, cp hex="...") becomes a placeholder that shows its
	/// hexadecimal code.
	/// </summary>
	internal class CodePointConsumer : Consumer<XliffElementMessage<CodePoint>>
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly ITagContentBuilderService _tagContentBuilderService;

		public CodePointConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService, ITagContentBuilderService tagContentBuilderService)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_tagContentBuilderService = tagContentBuilderService;
		}

		protected override void Consume(XliffElementMessage<CodePoint> message)
		{
			// "X4" gives upper-case hexadecimal padded to at least four digits. For example, 0x1F
			// gives "001F", while 0x1F600 stays five digits as "1F600".
			var hexCode = message.XliffElement.Code.ToString("X4");
			var placeholder = _garletorFrameworkService.CreatePlaceholder(_tagContentBuilderService.BuildCodePointTagContent(hexCode));
			placeholder.Properties.DisplayText = hexCode;
			// Tags the placeholder under the "XliffElement" metadata key, so later code can tell
			// it apart from other placeholders built the same way.
			placeholder.Properties.SetMetaData("XliffElement", "CodePoint");
			_paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
		}
	}
}
