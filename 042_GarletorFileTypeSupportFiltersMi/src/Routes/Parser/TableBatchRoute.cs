/*
 * Adds entities to the table content held in TableParserContext while a table from the
 * relationship file now being parsed is being collected. CanHandle requires current content, a
 * matching file name, and a table scope or table tag; Handle then passes the entity to
 * UpdateCurrentXmlContent.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class TableBatchRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly RelationshipParserContext _relationshipParserContext;

		public TableBatchRoute(TableParserContext tableContext, EntityScopeContext entityScopeContext, 
			RelationshipParserContext relationshipParserContext)
		{
			_tableContext = tableContext;
			_entityScopeContext = entityScopeContext;
			_relationshipParserContext = relationshipParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The emptiness check comes first so CurrentContent is read only when content exists.
			// The file name match keeps entities from a different relationship file out of this
			// content.
			return !_tableContext.CurrentContentIsEmpty &&
				   _tableContext.CurrentContent.FileName == _relationshipParserContext.CurrentParsedRelationshipFileName &&
				   IsTableContext(entity);
	
		}

		public void Handle(Entity entity)
		{
			_tableContext.UpdateCurrentXmlContent(entity);
		}

		private bool IsTableContext(Entity entity)
		{
			// An entity inside a w:tbl scope qualifies, and so does any entity IsTableTag accepts,
			// even when no w:tbl scope is recorded.
			return _entityScopeContext.PreviousScope("w:tbl") != null || entity.IsTableTag();
		}
	}
}
