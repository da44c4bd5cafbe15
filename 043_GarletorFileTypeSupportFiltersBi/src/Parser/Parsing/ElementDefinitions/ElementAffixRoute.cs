/*
 * Turns each ElementPrefix or ElementSuffix leaf tag into an ElementAffix that carries the tag's
 * value and location, and appends it to the current rule list of the shared
 * ElementDefParsingContext.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class ElementAffixRoute: FilterRoute<MifEntity>
    {
        private readonly ElementDefParsingContext _elementDefParsingContext;

        public ElementAffixRoute(ElementDefParsingContext elementDefParsingContext)
        {
            _elementDefParsingContext = elementDefParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag &&
                   (message.Name == "ElementPrefix" || message.Name == "ElementSuffix");
        }

        protected override void Handle(MifEntity message)
        {
            var affix = new ElementAffix
                        {
                            Type = message.Name == "ElementPrefix" ? ElementAffixType.Prefix : ElementAffixType.Suffix,
                            Value = message.Value,
                            Location = message.Location
                        };

            // No check on the enclosing scope is made here; which list receives the affix depends
            // on the context's current rule list when the tag arrives.
            _elementDefParsingContext.AppendToCurrentRuleList(affix);
        }
    }
}
