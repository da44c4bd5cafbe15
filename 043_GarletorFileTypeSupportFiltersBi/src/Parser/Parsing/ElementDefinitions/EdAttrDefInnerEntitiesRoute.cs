/*
 * Fills the current attribute definition from the leaf tags inside an EDAttrDef collection, using
 * the EdAttrDef that EdAttrDefDispatchRoute stored in the shared ElementDefParsingContext at the
 * start tag.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class EdAttrDefInnerEntitiesRoute: FilterRoute<MifEntity>
    {
        private readonly ElementDefParsingContext _elementDefParsingContext;

        public EdAttrDefInnerEntitiesRoute(ElementDefParsingContext elementDefParsingContext)
        {
            _elementDefParsingContext = elementDefParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Every leaf tag is accepted; the switch below ignores names other than EDAttrName and
            // EDAttrType.
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            EdAttrDef currentAttributeDef = _elementDefParsingContext.CurrentAttributeDef;

            switch (message.Name)
            {
                case "EDAttrName":
                {
                    // A repeated EDAttrName leaf overwrites the earlier value, and the same holds
                    // for EDAttrType.
                    currentAttributeDef.EdAttrName = message.Value;

                    break;
                }

                case "EDAttrType":
                {
                    currentAttributeDef.EdAttrType = message.Value;

                    break;
                }
            }
        }
    }
}
