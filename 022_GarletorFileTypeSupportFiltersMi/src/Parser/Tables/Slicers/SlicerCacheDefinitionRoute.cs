/*
 * Starts a new slicer cache definition for each opening slicerCacheDefinition tag and fills it
 * from the tag's attributes. The file location comes from
 * SlicerParserContext.SlicerCacheFilePathRelativeToWorksheet. SlicerCacheRelationRoute stores that
 * path before it parses the cache file, so each definition records the file it was read from.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
	internal class SlicerCacheDefinitionRoute : IRoute<Entity>
	{
		private readonly SlicerParserContext _slicerParserContext;

		public SlicerCacheDefinitionRoute(SlicerParserContext slicerParserContext)
		{
			_slicerParserContext = slicerParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the name and the start tag are checked, so this route responds wherever the tag
			// appears in the cache file.
			if (!entity.LocalNameIs("slicerCacheDefinition")
				|| entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Both attributes are read before the new definition exists, and the values are
			// assigned as returned.
			var cacheDefinitionName = entity.GetAttributeValue("name");
			var cacheDefinitionSourceName = entity.GetAttributeValue("sourceName");

			// Must run before the three assignments below, which write to CurrentCacheDefinition
			// and would otherwise overwrite the previous definition.
			_slicerParserContext.PrepareNewSlicerCacheDefinition();

			_slicerParserContext.CurrentCacheDefinition.Name = cacheDefinitionName;
			// Copies the path that was current when this cache file was opened.
			_slicerParserContext.CurrentCacheDefinition.FileRelativePath = _slicerParserContext.SlicerCacheFilePathRelativeToWorksheet;
			_slicerParserContext.CurrentCacheDefinition.SourceName = cacheDefinitionSourceName;
		}
	}
}
