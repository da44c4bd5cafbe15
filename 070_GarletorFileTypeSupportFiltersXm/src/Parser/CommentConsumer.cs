/*
 * Turns an XML comment into a placeholder tag whose text is the full comment markup, marked with
 * comment metadata and the display text "Comment". Comments under a non-translatable element that
 * is not inline are skipped. Inside an open element the placeholder joins the current container.
 * With no open element, the comment gets a fresh container before it is added, is output as its
 * own paragraph unit afterwards, and is followed by another fresh container.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class CommentConsumer : Consumer<XmlNodeMessage<CommentNode>>
    {
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly XmlParserRulesContext _parserRulesContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly XmlParserContext _xmlParserContext;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public CommentConsumer(XmlParserContext xmlParserContext,
            IGarletorFrameworkService sdllFrameworkService,
            ParagraphUnitOutputService paragraphUnitOutputService,
            XmlParserRulesContext parserRulesContext,
            IEntityMarkerConversionService entityMarkerConversionService)
        {
            _xmlParserContext = xmlParserContext;
            _garletorFrameworkService = sdllFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _parserRulesContext = parserRulesContext;
            _entityMarkerConversionService = entityMarkerConversionService;
        }

        protected override void Consume(XmlNodeMessage<CommentNode> message)
        {
            // Example: a comment inside a non-translatable block element produces nothing, while
            // one inside an inline element is kept whatever that element's translation setting.
            if (_parserRulesContext.HasNonTranslatableParent() &&
                !_parserRulesContext.IsCurrentElementInline())
            {
                return;
            }

            if (!IsInsideTag())
            {
                // A top-level comment starts from an empty container so it is not merged with
                // content gathered earlier.
                PrepareNewContainer();
            }

            AddPlaceholderToTagContainer(message);

            if (!IsInsideTag())
            {
                // Top-level comments are flushed at once and a new container is prepared for
                // whatever follows.
                OutputParagraphUnitForComment();
            }
        }

        private void PrepareNewContainer()
        {
            _xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
        }

        private void OutputParagraphUnitForComment()
        {
            _paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
            PrepareNewContainer();
        }

        private void AddPlaceholderToTagContainer(XmlNodeMessage<CommentNode> message)
        {
            var comment = _entityMarkerConversionService.BackwardEntityMarkersConversion(message.XmlNode.Text);
            // Example: comment text " note " becomes the tag "<!-- note -->", built after entity
            // markers are converted back.
            var tag = string.Format("<!--{0}-->", comment);
            IPlaceholderTag placeholderTag = _garletorFrameworkService.CreatePlaceholderTag(tag);
            // The metadata key "TagType" holds the name of the Comment tag type, which marks this
            // placeholder as a comment rather than another tag kind.
            placeholderTag.Properties.SetMetaData("TagType", TagType.Comment.ToString());
            placeholderTag.Properties.DisplayText = "Comment";
            _xmlParserContext.AddToCurrentContainer(placeholderTag);
            _xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
        }

        private bool IsInsideTag()
        {
            return _parserRulesContext.HasOpenElements();
        }
    }
}
