/*
 * Picks out w:sym symbol elements that sit inside a run or an mc:Fallback scope and whose run
 * holds no footnote or endnote reference, marks them handled, and passes them to
 * SymbolTagConsumer. The reference check scans the entities DocxParserContext has collected,
 * starting from the latest run start tag.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SymbolRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly SymbolTagConsumer _symbolTagConsumer;

		public SymbolRoute(DocxParserContext docxParserContext, EntityScopeContext entityScopeContext, SymbolTagConsumer symbolTagConsumer)
		{
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
			_symbolTagConsumer = symbolTagConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// The && chain short-circuits, so the scan of collected entities in
			// NotInsideCustomNote runs only for w:sym elements already in a run or fallback scope.
			return entity.Name == "w:sym" && (_entityScopeContext.IsInScope("w:r") || _entityScopeContext.IsInScope("mc:Fallback")) && NotInsideCustomNote();
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();
			_symbolTagConsumer.Consume(entity);
		}

		private bool NotInsideCustomNote()
		{
			// The last w:r start tag among the collected entities marks the current run, and the
			// sequence SkipBeforeElement returns for it is what gets checked.
			var entityStartCurrentRun = _docxParserContext.Entities.LastOrDefault(e => e.Name == "w:r" && e.IsStartTag());
			var entitiesInCurrentRun = _docxParserContext.Entities.SkipBeforeElement(entityStartCurrentRun);
			
			return ReferenceMarkNotPresent(entitiesInCurrentRun);
		}

		private bool ReferenceMarkNotPresent(IEnumerable<Entity> entitiesInCurrentRun)
		{
			// All returns true for an empty sequence. A run holding a w:footnoteReference or
			// w:endnoteReference yields false, so a w:sym inside it is declined.
			return entitiesInCurrentRun.All(e => e.Name != "w:footnoteReference" && e.Name != "w:endnoteReference");
		}
	}
}
