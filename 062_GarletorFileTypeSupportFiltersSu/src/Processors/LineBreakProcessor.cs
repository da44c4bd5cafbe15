/*
 * Rebuilds a paragraph unit's source, replacing each placeholder tag whose content is exactly
 * "<br/>" with a newline text item. ProcessParagraphUnit clones the unit and empties the clone's
 * source. ParseMarkupDataChildren then walks the original recursively, adding clones of ordinary
 * items and emptied copies of tag pairs whose children it refills, so line breaks nested inside
 * tag pairs are converted too.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Processors
{
    public class LineBreakProcessor
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public LineBreakProcessor(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public IParagraphUnit ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var result = (IParagraphUnit)paragraphUnit.Clone();
            // The source is emptied so the walk below rebuilds it, instead of appending after the
            // cloned content.
            result.Source.Clear();
            
            ParseMarkupDataChildren(paragraphUnit.Source, result.Source);

            return result;
        }

        private void ParseMarkupDataChildren(IAbstractMarkupDataContainer paragraphUnit, IAbstractMarkupDataContainer result)
        {
            foreach (var md in paragraphUnit)
            {
                switch (md)
                {
                    // The match is exact, so placeholders such as "<br />" fall to the default
                    // case and are copied unchanged.
                    case IPlaceholderTag pt when pt.TagProperties.TagContent == "<br/>":
                        result.Add(_garletorFrameworkService.CreateText("\n"));
                        break;
                    case ITagPair tp:
                    {
                        var tagToAdd = (IAbstractMarkupDataContainer)tp.Clone();
                        // The clone brings along the pair's children; clearing them lets the
                        // recursive call re-add them in processed form.
                        tagToAdd.Clear();
                        var tagToAddAsMarkupData = (IAbstractMarkupData)tagToAdd;
                        tagToAddAsMarkupData.RemoveFromParent();
                        result.Add(tagToAddAsMarkupData);
                        ParseMarkupDataChildren(tp, tagToAdd);
                        break;
                    }
                    default:
                        // Each clone is detached from any parent before Add, so it belongs only to
                        // the rebuilt container.
                        var mdClone = (IAbstractMarkupData)md.Clone();
                        mdClone.RemoveFromParent();
                        result.Add(mdClone);
                        break;
                }
            }
        }
    }
}
