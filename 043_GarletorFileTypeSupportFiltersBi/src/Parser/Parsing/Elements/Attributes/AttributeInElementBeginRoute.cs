/*
 * Attaches each newly started attribute to the ElementBegin currently being parsed by adding it to
 * that object's Attributes list.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    internal class AttributeInElementBeginRoute : AbstractAttributeRoute
    {
        private readonly ElementBeginParsingContext _elementBeginParsingContext;

        public AttributeInElementBeginRoute(EntityScopeContext entityScopeContext,
            FrameMakerSettingsContext frameMakerSettingsContext,
            AttributesParserContext attrParserContext,
            ElementBeginParsingContext elementBeginParsingContext)
            : base(entityScopeContext, frameMakerSettingsContext, attrParserContext)
        {
            _elementBeginParsingContext = elementBeginParsingContext;
        }

        protected override void AddToParent(Attribute attr)
        {
            // ElementBeginDispatchRoute sets CurrentElementBegin on the ElementBegin start tag and
            // sets it to null on the end tag. This call therefore has to run while an ElementBegin
            // collection is open.
            _elementBeginParsingContext.CurrentElementBegin.Attributes.Add(attr);
        }
    }
}
