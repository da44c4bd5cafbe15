/*
 * Writes a cached item in place of an entity when the embedded content settings treat that entity
 * as server-side script handled as embedded content. The entity's own text is never written by
 * this route; its only output comes from the cache's NextItem.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Services.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.Html.Routes.Writer
{
	internal class ServerSideScriptAsEmbeddedContentWriterRoute
	{
		private readonly CommonContext _commonContext;
		private readonly EmbeddedContentCache _embeddedContentCache;
		private readonly TextWriter _writer;

		public ServerSideScriptAsEmbeddedContentWriterRoute(CommonContext commonContext, EmbeddedContentCache embeddedContentCache, TextWriter writer)
		{
			_commonContext = commonContext;
			_embeddedContentCache = embeddedContentCache;
			_writer = writer;
		}

		[EmbeddedContentRoute]
		public void Handle(Entity entity)
		{
			// Entities the settings do not match return at once, so this route writes nothing for
			// them.
			if (!_commonContext.EmbeddedContentSettings.IsServerSideScriptHandledAsEmbeddedContent(entity))
			{
				return;
			}

			_writer.Write(_embeddedContentCache.NextItem);
		}
	}
}
