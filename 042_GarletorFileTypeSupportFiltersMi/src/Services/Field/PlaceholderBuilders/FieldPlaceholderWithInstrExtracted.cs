/*
 * Creates a field placeholder with its instruction text extracted. It follows the same two steps
 * as the simple creator and differs only in the final call to the factory's current placeholder
 * service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class FieldPlaceholderWithInstrExtracted : IFieldCreator
    {
        private readonly FieldPlaceholderFactory _fieldPlaceholderFactory;
        private readonly DummyContainerService _dummyContainerService;

        public FieldPlaceholderWithInstrExtracted(FieldPlaceholderFactory fieldPlaceholderFactory, DummyContainerService dummyContainerService)
        {
            _fieldPlaceholderFactory = fieldPlaceholderFactory;
            _dummyContainerService = dummyContainerService;
        }

        public void CreateFieldPlaceholder()
        {
            // The container exit comes first, so the placeholder is built at whatever level that
            // exit leaves.
            _dummyContainerService.ExitContainersUntilDummyTagPair();
            _fieldPlaceholderFactory.CurrentService.Placeholder.WithInstructionTextExtracted();
        }
    }
}
