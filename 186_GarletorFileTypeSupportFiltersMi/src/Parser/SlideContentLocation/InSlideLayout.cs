/*
 * Handles content read from a slide layout part and sends it into that layout's template in
 * SlideTemplatesContext. The constructor writes the layout's full path and template id into the
 * shared SlideLayoutContext, and every later call works on the layout most recently set there.
 * Placeholder data is stored under the current slide master id together with that layout id.
 * Lookups, default text styles and illustrations all go through the template found by the layout
 * id.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
    /// <summary>
    /// Content read from a slide layout: its placeholders and shapes go to the layout's template,
    /// built on the current slide master.
    /// </summary>
    internal class InSlideLayout : ISlideContentLocationState
    {
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly SlideMasterContext _slideMasterContext;
        private readonly SlideLayoutContext _slideLayoutContext;

        public InSlideLayout(SlideTemplatesContext slideTemplatesContext, SlideMasterContext slideMasterContext,
            SlideLayoutContext slideLayoutContext, string slideLayoutFilePath, string slideLayoutId)
        {
            _slideTemplatesContext = slideTemplatesContext;
            _slideMasterContext = slideMasterContext;
            _slideLayoutContext = slideLayoutContext;
            // These writes replace the previous layout's path and id in the shared context.
            _slideLayoutContext.CurrentSlideLayoutFilePath = slideLayoutFilePath;
            _slideLayoutContext.CurrentSlideLayoutId = slideLayoutId;
        }

        public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
        {
            // The master id comes from SlideMasterContext, so the master being read must still be
            // current while its layouts are read.
            _slideTemplatesContext.AddSlideLayoutPlaceholderShapeData(_slideMasterContext.CurrentSlideMasterId,
                _slideLayoutContext.CurrentSlideLayoutId, placeholderShapeData);
        }

        public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
        {
            // The lookup searches the layout's own placeholders, which may include clones
            // inherited from its master.
            return _slideTemplatesContext.GetSlideLayoutPlaceholderShapeData(_slideLayoutContext.CurrentSlideLayoutId, type, index);
        }

        /// <summary>
        /// Text styles offered here are dropped; GetDefaultTextStyles reads them from the layout
        /// template instead.
        /// </summary>
        public void SetDefaultTextStyles(TextListStyles textListStyles)
        {
        }

        public TextListStyles GetDefaultTextStyles()
        {
            return _slideTemplatesContext.GetSlideLayoutDefaultTextStyles(_slideLayoutContext.CurrentSlideLayoutId);
        }

        public KeyValuePair<string, string> GetFileLocationMetadata()
        {
            return new KeyValuePair<string, string>("SlideLayoutRelativePath", GetCurrentSlideContentRelativeFilePath());
        }

        public void StoreInSlideContent(PowerPointIllustration illustration)
        {
            // When no template has this id, the illustration is dropped, and
            // GetCurrentSlideContentRelativeFilePath returns null.
            _slideTemplatesContext.GetSlideLayoutTemplate(_slideLayoutContext.CurrentSlideLayoutId)?.Content.StoreIllustration(illustration);
        }

        public string GetCurrentSlideContentRelativeFilePath()
        {
            return _slideTemplatesContext.GetSlideLayoutTemplate(_slideLayoutContext.CurrentSlideLayoutId)?.TemplateFileRelationship.Target;
        }

        public string GetCurrentSlideContentFilePath()
        {
            // The full path comes from the context rather than the template, so it is set even
            // when no template matches the id.
            return _slideLayoutContext.CurrentSlideLayoutFilePath;
        }

        public string GetCurrentSlideContentId()
        {
            return _slideLayoutContext.CurrentSlideLayoutId;
        }
    }
}
