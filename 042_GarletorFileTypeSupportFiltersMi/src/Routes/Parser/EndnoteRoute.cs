/*
 * Sends every w:endnote tag to FootnoteAndEndnoteIdReader.HandleTag, together with the endnote
 * parser context, so the reader works against endnote state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class EndnoteRoute : IRoute<Entity>
	{
		private readonly EndnoteParserContext _endnoteContext;
		private readonly FootnoteAndEndnoteIdReader _footnoteAndEndnoteService;

		public EndnoteRoute(
			EndnoteParserContext endnoteContext,
			FootnoteAndEndnoteIdReader footnoteAndEndnoteService)
		{
			_endnoteContext = endnoteContext;
			_footnoteAndEndnoteService = footnoteAndEndnoteService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:endnote";
		}

		public void Handle(Entity endnote)
		{
			// The reader receives the endnote-specific context with each tag, start or end, and
			// this route adds no logic of its own.
			_footnoteAndEndnoteService.HandleTag(_endnoteContext, endnote);
		}
	}
}
