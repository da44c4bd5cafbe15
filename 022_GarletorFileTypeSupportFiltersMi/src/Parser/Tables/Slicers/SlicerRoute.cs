/*
 * Completes a slicer that already exists in the shared context when its slicer element is read
 * from a slicer file. It needs a non-empty caption, a cache definition whose name equals the cache
 * attribute, and an existing slicer with the same name. If any of these is missing, the element is
 * skipped without error. This route never creates a slicer; it only updates slicers added earlier
 * through PrepareNewSlicer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicerRoute : IRoute<Entity>
    {

        private readonly SlicerParserContext _slicerParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private const string NameAttribute = "name";

        public SlicerRoute(SlicerParserContext slicerParserContext, XlsxTextConversionService xlsxTextConversionService)
        {
            _slicerParserContext = slicerParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("slicer") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var caption = entity.GetAttributeValue("caption");
            if (string.IsNullOrEmpty(caption))
            {
                return;
            }

            var cacheDefinitionName = entity.GetAttributeValue("cache");
            var cacheDefinition = _slicerParserContext.GetDefinitionByName(cacheDefinitionName);
            if (cacheDefinition == null)
            {
                return;
            }

            var name = entity.GetAttributeValue(NameAttribute);
            // If several slicers share the name, only the first one added is updated.
            var slicer = _slicerParserContext.Slicers.FirstOrDefault(s => s.Name == name);
            if (slicer == null)
            {
                return;
            }

            // This path was set by SlicerRelationRoute just before this file was parsed.
            slicer.SlicerFileRelativePath = _slicerParserContext.SlicerFilePathRelativeToWorksheet;
            // The caption is converted for attribute values before it is stored, so the output
            // service emits the converted text.
            slicer.Caption = _xlsxTextConversionService.ConvertForwardForAttributeValue(caption);
            slicer.CacheDefinition = cacheDefinition;
        }
    }
}
