/*
 * Creates and closes one VariableFormat definition. On the start tag it makes a new format stamped
 * with the start location, adds it to the document-wide VariableFormats list and makes it current
 * in the parsing context. On the matching end tag it clears the current format.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableFormatRoute : FilterRoute<MifEntity>
    {
        private readonly VariableFormatParsingContext _variableFormatParsingContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public VariableFormatRoute(VariableFormatParsingContext variableFormatParsingContext, EntityScopeContext entityScopeContext, MifObjectModelContext mifObjectModelContext)
        {
            _variableFormatParsingContext = variableFormatParsingContext;
            _entityScopeContext = entityScopeContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var isStartOfVariableFormat = message.Type == EntityType.CollectionStartTag && message.Name == "VariableFormat";
            // The end tag is recognised through the scope stack, so only the tag that closes a
            // VariableFormat scope is claimed.
            var isEndOfVariableFormat = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "VariableFormat";
            return isStartOfVariableFormat || isEndOfVariableFormat;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var variableFormat = new MifObjectModel.Variable.VariableFormat
                {
                    StartLocation = message.Location
                };
                // The format enters the list before its name or definition is known.
                // VariableNameRoute later looks formats up by Name, so Name must be filled in
                // before any variable refers to it.
                _mifObjectModelContext.VariableFormats.Add(variableFormat);
                _variableFormatParsingContext.VariableFormat = variableFormat;
            }
            else
            {
                // After Reset, no format is current until the next VariableFormat start tag.
                _variableFormatParsingContext.Reset();
            }
        }
    }
}
