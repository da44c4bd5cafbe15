/*
 * Resolves a variable's VariableName against the already-parsed formats. It marks the matching
 * format as used and copies its name and definition onto the variable in progress.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableNameRoute : FilterRoute<MifEntity>
    {
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly VariableParsingContext _variableParsingContext;

        public VariableNameRoute(
            MifObjectModelContext mifObjectModelContext,
            VariableParsingContext variableParsingContext)
        {
            _mifObjectModelContext = mifObjectModelContext;
            _variableParsingContext = variableParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag && message.Name == "VariableName";
        }

        protected override void Handle(MifEntity message)
        {
            // First throws InvalidOperationException when no format has this name. If several
            // formats share the name, the earliest one added wins.
            var variableFormat = _mifObjectModelContext.VariableFormats.First(x => x.Name == message.Value);
            variableFormat.IsUsed = true;
            // This requires VariableParsingContext.VariableInProgress to be non-null when the
            // VariableName leaf arrives.
            _variableParsingContext.VariableInProgress.Name = message.Value;
            _variableParsingContext.VariableInProgress.Definition = variableFormat.Definition;
        }
    }
}
