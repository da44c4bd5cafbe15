/*
 * Chooses the creator that turns field inner content into sub-paragraph units, based on the name
 * of the current field.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class InnerSubparagraphUnitCreatorFactory
    {
        private readonly Container _container;
        private readonly FieldParserContextFactory _fieldParserContextFactory;

        public InnerSubparagraphUnitCreatorFactory(Container container, FieldParserContextFactory fieldParserContextFactory)
        {
            _container = container;
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public FieldInnerItemCreator GetSubparagraphCreator()
        {
            // Only a field named exactly FORMTEXT gets the legacy creator; the comparison is
            // case-sensitive, and every other name gets the standard creator.
            if ("FORMTEXT" == _fieldParserContextFactory.Context.CurrentField.InstructionTextFeatures.FieldName)
            {
                return _container.Resolve<LegacyFieldSubparagraphUnitCreator>();
            }
            return _container.Resolve<InnerSubParagraphUnitCreator>();
        }
    }
}
