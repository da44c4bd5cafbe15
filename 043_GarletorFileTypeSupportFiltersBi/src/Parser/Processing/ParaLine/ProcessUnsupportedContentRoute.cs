/*
 * Emits a placeholder for content the filter does not convert. The placeholder names the content's
 * root entity and records its location as metadata. A second flag is added when the content sits
 * inside a paragraph but outside a paragraph line.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessUnsupportedContentRoute : FilterRoute<UnsupportedContent>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;

        public ProcessUnsupportedContentRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext mifParserContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = mifParserContext;
        }

        protected override bool CanHandle(UnsupportedContent message)
        {
            return true;
        }

        protected override void Handle(UnsupportedContent message)
        {
            // The root entity name goes into the name attribute unchanged.
            var frameTagString = string.Format(CultureInfo.InvariantCulture, "<unsupported name=\"{0}\"/>", message.RootEntityName);      
            var tag = _garletorFrameworkService.CreatePlaceholder(frameTagString);
            tag.Properties.DisplayText = "unsupported";
            // Include marks the placeholder as belonging inside the segment.
            tag.Properties.SegmentationHint = SegmentationHint.Include;
            // The location is stored in its ToString form.
            tag.Properties.SetMetaData(FilterConstants.Placeholders.UnsupportedContentLocationMetadataKey, message.Location.ToString()); 
            // The flag key is written only when the condition holds; otherwise the key is absent
            // rather than set to false.
            if(message.IsInParaButNotInParaline)
                tag.Properties.SetMetaData(FilterConstants.Placeholders.UnsupportedContentIsInParaButNotInParaLineMetadataKey, bool.TrueString);
            _processingContext.CurrentMarkupContainer.Add(tag);
        }
    }
}
