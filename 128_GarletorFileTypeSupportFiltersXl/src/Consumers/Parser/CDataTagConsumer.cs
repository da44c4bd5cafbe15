/*
 * Turns a parsed CDATA section into a paired tag in the paragraph unit being built. Consume
 * creates a tag pair with the literal CDATA delimiters and a short display label. It puts the
 * section's text inside the pair when there is any, and adds the pair to the builder context's
 * current container. It then marks the pair's properties with XliffElement=CData so writer-side
 * consumers can tell it apart.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Helpers;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class CDataTagConsumer : Consumer<XliffElementMessage<Localization.Xliff.OM.Core.CDataTag>>
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public CDataTagConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override void Consume(XliffElementMessage<Localization.Xliff.OM.Core.CDataTag> message)
        {
            var cData = message.XliffElement;
            var tagPair = BuildTagPair();
            // An empty or null CDATA body gives an empty tag pair instead of an empty text node.
            if (!string.IsNullOrEmpty(cData.Text))
            {
                var text = _garletorFrameworkService.CreateText(cData.Text);
                tagPair.Add(text);
            }
            _paragraphUnitBuilderContext.AddToCurrentContainer(tagPair);
            // The marker is set on a pair that is already in the container. UnknownTagPairConsumer
            // reads this same value and refuses pairs that carry it.
            tagPair.TagProperties.SetMetaData("XliffElement", "CData");
        }

        private ITagPair BuildTagPair()
        {
            var tagPair = _garletorFrameworkService.CreateTagPair("<![CDATA[", "]]>");
            BuildDisplayText(tagPair);
            tagPair.StartTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            return tagPair;
        }
        
        private void BuildDisplayText(ITagPair tagPair)
        {
            tagPair.StartTagProperties.DisplayText = "CDATA";
            tagPair.EndTagProperties.DisplayText = "CDATA";
        }
    }
}
