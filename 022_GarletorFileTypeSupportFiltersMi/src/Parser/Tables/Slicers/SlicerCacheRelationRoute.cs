/*
 * Handles each opening slicerCache tag in the workbook. It looks up the tag's relationship in the
 * workbook-level relationships, stores the relationship target in the shared slicer context and
 * then parses the target file. The target must be stored before parsing, because
 * SlicerCacheDefinitionRoute copies it into every definition it creates from that file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
	internal class SlicerCacheRelationRoute : IRoute<Entity>
	{
		/// <summary>
		/// Matched by local name, so the namespace prefix in front of id does not matter.
		/// </summary>
		private const string IdAttribute = "id";

		private readonly ExcelParserContext _excelParserContext;
		private readonly SlicerCacheParser _slicerCacheParser;
		private readonly SlicerParserContext _slicerParserContext;

		public SlicerCacheRelationRoute(
			ExcelParserContext excelParserContext,
			SlicerCacheParser slicerCacheParser,
			SlicerParserContext slicerParserContext)
		{
			_excelParserContext = excelParserContext;
			_slicerCacheParser = slicerCacheParser;
			_slicerParserContext = slicerParserContext;
		}

		/// <summary>
		/// Accepts every slicerCache start tag, with no scope check.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("slicerCache")
				|| entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var slicerCacheRelation = GetSlicerCacheRelation(entity);

			// Must come before Parse: the cache definitions read this value while the file is
			// processed.
			StoreSlicerCacheFilePath(slicerCacheRelation);

			// The full target path is what gets opened, while the context keeps the Target value
			// as written in the relationship.
			var slicerCacheFilePath = slicerCacheRelation.FullTargetPath;

			_slicerCacheParser.Parse(slicerCacheFilePath);
		}

		private void StoreSlicerCacheFilePath(Relationship relation)
		{
			_slicerParserContext.SlicerCacheFilePathRelativeToWorksheet = relation.Target;
		}

		/// <summary>
		/// Uses workbook relationships rather than per-sheet ones, so slicer cache ids are resolved
		/// against the workbook part.
		/// </summary>
		private Relationship GetSlicerCacheRelation(Entity entity)
		{
			var relId = entity.GetAttributeByLocalName(IdAttribute).Value;

			var relationships = _excelParserContext.WorkbookRelationships;

			return relationships.GetRelationship(relId);
		}
	}
}
