/*
 * A route that takes each InCondition leaf tag and adds the tag's value to the InConditions list
 * of the conditional in progress in the shared parsing context.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class InConditionRoute : FilterRoute<MifEntity>
    {
        private readonly ConditionalParsingContext _conditionalParsingContext;

        public InConditionRoute(ConditionalParsingContext conditionalParsingContext)
        {
            _conditionalParsingContext = conditionalParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only leaf tags named InCondition match; an entity of any other type with that name
            // is not handled.
            return message.Type == EntityType.LeafTag && message.Name == "InCondition";
        }

        protected override void Handle(MifEntity message)
        {
            // A conditional must already be in progress, because ConditionalInProgress is used
            // here without a null check.
            _conditionalParsingContext.ConditionalInProgress.InConditions.Add(message.Value);
        }
    }
}
