/*
 * Fills the VariableFormat currently held in VariableFormatParsingContext from leaf tags.
 * "VariableName" sets its Name and "VariableDef" sets its Definition. Other leaf tags are accepted
 * but change nothing, and collection tags are not handled here.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableFormatInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly VariableFormatParsingContext _variableFormatParsingContext;

        public VariableFormatInnerEntitiesRoute(VariableFormatParsingContext variableFormatParsingContext)
        {
            _variableFormatParsingContext = variableFormatParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            var value = message.Value;

            // Read for every leaf tag, but it is dereferenced only in the two cases below, so a
            // context with no VariableFormat fails only on those tag names.
            VariableFormat variableFormat = _variableFormatParsingContext.VariableFormat;

            switch (message.Name)
            {
                case "VariableName":
                    // A repeated tag overwrites the earlier value, so the last occurrence wins.
                    variableFormat.Name = value;
                    break;
                case "VariableDef":
                    variableFormat.Definition = value;
                    break;
            }
        }
    }
}
