/*
 * Fills the attribute in progress from the leaf tags inside it: AttrName sets its name, and each
 * AttrValue adds a value carrying the tag's content and location. The attribute is read from the
 * shared AttributesParserContext on every leaf tag, so it has to be set there before the first
 * leaf arrives.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    internal class AttributeInnerEntitiesRoute: FilterRoute<MifEntity>
    {
        private readonly AttributesParserContext _attributesParserContext;

        public AttributeInnerEntitiesRoute(AttributesParserContext elementBeginParsingContext)
        {
            _attributesParserContext = elementBeginParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // All leaf tags pass; names other than AttrName and AttrValue fall through the switch
            // and change nothing.
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            Attribute currentAttribute = _attributesParserContext.AttributeInProgress;

            switch (message.Name)
            {
                case "AttrName":
                {
                    currentAttribute.AttrName = message.Value;

                    break;
                }

                case "AttrValue":
                {
                    var attributeValue = new AttributeValue
                                         {
                                             Content = message.Value,
                                             Location = message.Location
                                         };

                    // Values accumulate in tag order, so an attribute with two AttrValue tags ends
                    // up with two entries.
                    currentAttribute.AttrValues.Add(attributeValue);

                    break;
                }
            }
        }
    }
}
