/*
 * Attaches each newly started attribute to the element in progress, which in the routes here is
 * the Element nested in an external cross-reference.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    internal class AttributeInElementRoute : AbstractAttributeRoute
    {
        private readonly ElementParserContext _elementParserContext;

        public AttributeInElementRoute(EntityScopeContext entityScopeContext,
            FrameMakerSettingsContext frameMakerSettingsContext,
            AttributesParserContext attrParserContext,
            ElementParserContext elementParserContext)
            : base(entityScopeContext, frameMakerSettingsContext, attrParserContext)
        {
            _elementParserContext = elementParserContext;
        }

        protected override void AddToParent(Attribute attr)
        {
            // ElementInXrefDispatchRoute replaces ElementInProgress on each Element start tag and
            // does not reset it on the end tag. The attribute therefore goes to the most recently
            // started element.
            _elementParserContext.ElementInProgress.Attributes.Add(attr);
        }
    }
}
