/*
 * Routes the entities of a Para collection and settles the paragraph's format when it closes.
 * ParaDispatchRoute recognises the Para start tag by name and its end tag by scope, reports each
 * to ActiveRoutesConfigurationProvider and registers the routes for paragraph details, lines and
 * formats. At the end tag ParaEndsRoute builds the paragraph's Pgf from a matching catalog entry,
 * else the last format seen, else a new one, applies the paragraph's own properties and resolves
 * its font from the font catalog. The result becomes the last-seen format before the paragraph
 * context is reset.
 */
#region Using Directives
using Autofac;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara
{
	internal class ParaDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
		private readonly EntityScopeContext _scopeContext;

		public ParaDispatchRoute(IComponentContext diContainer, ActiveRoutesConfigurationProvider activeRouteProvider, EntityScopeContext scopeContext)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_activeRouteProvider = activeRouteProvider;
			_scopeContext = scopeContext;
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<ParaEndsRoute>());
			this.AddRoute(_diContainer.Resolve<ParaDetailsParsingRoute>());
			this.AddRoute(_diContainer.Resolve<ParaLineDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<ParaLineRoute>());
			this.AddRoute(_diContainer.Resolve<PgfInParaRoute>());
			this.AddRoute(_diContainer.Resolve<PgfDispatchRoute>());
		}

		protected override bool CanHandle(MifEntity message)
		{
			var isParaStartTag = message.Name == "Para" && message.Type == EntityType.CollectionStartTag;
			// End tags carry no useful name here, so the enclosing scope decides.
			var isParaEndTag = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "Para";
			return isParaStartTag || isParaEndTag;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRouteProvider.Process(message.Type, this);
		}
	}

	internal class ParaEndsRoute : FilterRoute<MifEntity>
	{
		private readonly EntityScopeContext _scopeContext;
		private readonly ParaCreationContext _paraContext;
		private readonly MifObjectModelParsingContext _mifObjectModelParsingContext;
		private readonly MifObjectModel.MifObjectModelContext _mifObjectModelContext;

		public ParaEndsRoute(EntityScopeContext scopeContext, 
			ParaCreationContext paraContext, 
			MifObjectModelParsingContext mifObjectModelParsingContext,
			MifObjectModel.MifObjectModelContext mifObjectModelContext)
		{
			_scopeContext = scopeContext;
			_paraContext = paraContext;
			_mifObjectModelParsingContext = mifObjectModelParsingContext;
			_mifObjectModelContext = mifObjectModelContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "Para";
		}

		protected override void Handle(MifEntity message)
		{
			var para = _paraContext.ParagraphInProgress;
			// Runs before Reset, while ParagraphInProgress still refers to the closing paragraph.
			HandlePgfWithInheritance(para);
			_paraContext.Reset();
		}

		private void HandlePgfWithInheritance(MifObjectModel.Para para)
		{
			MifObjectModel.Pgf pgf = null;
			// A tag on the paragraph's own Pgf replaces any PgfTag already set; an empty or
			// missing one leaves PgfTag unchanged.
			if (!string.IsNullOrEmpty(para.Pgf?.Tag))
			{
				para.PgfTag = para.Pgf.Tag;
			}

			if (!string.IsNullOrEmpty(para.PgfTag))
			{
				// First catalog entry with an exactly equal tag; the code works on a clone rather
				// than the catalog entry itself.
				var referencePgf = _mifObjectModelContext.PgfCatalog.FirstOrDefault(x => x.Tag == para.PgfTag);
				if (referencePgf != null)
				{
					pgf = referencePgf.Clone();
				}
			}

			if (pgf == null)
			{
				// Example: a paragraph tagged Body with no Body entry in the catalog starts from a
				// clone of the previous paragraph's resolved format; with no earlier format
				// either, it starts from a new Pgf.
				pgf = _mifObjectModelParsingContext.LastSeenPgf?.Clone() ?? new MifObjectModel.Pgf();
			}
			// The paragraph's own inline Pgf is applied over the chosen base.
			pgf.ApplyPropertiesFrom(para.Pgf);
			HandleFontTagging(pgf);
			para.Pgf = pgf;
			// Later paragraphs without a catalog match, and text lines created afterwards, start
			// from this resolved format.
			_mifObjectModelParsingContext.LastSeenPgf = pgf;
		}

		private void HandleFontTagging(MifObjectModel.Pgf pgf)
		{
			// No font tag means the inline font is kept as it is.
			if (string.IsNullOrEmpty(pgf?.PgfFont?.FTag))
			{
				return;
			}
			var font = _mifObjectModelContext.FontCatalog.FirstOrDefault(x => x.FTag == pgf.PgfFont.FTag)?.Clone();
			// The tag is cleared even when no catalog font matches, so an unmatched tag is dropped
			// from the result.
			pgf.PgfFont.FTag = null;

			if (font != null)
			{
				// Example: an inline font tagged Emphasis becomes a clone of the catalog's
				// Emphasis font with the inline font's properties applied over it.
				font.ApplyPropertiesFrom(pgf.PgfFont);
				pgf.PgfFont = font;
			}
		}
	}
}
