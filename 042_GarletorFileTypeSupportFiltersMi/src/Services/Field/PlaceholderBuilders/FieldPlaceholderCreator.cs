/*
 * Creates a field placeholder in its simple form. It first leaves the open containers up to the
 * dummy tag pair, then has the factory's current placeholder service build a simple placeholder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class FieldPlaceholderCreator : IFieldCreator
    {
        private readonly FieldPlaceholderFactory _fieldPlaceholderFactory;
        private readonly DummyContainerService _dummyContainerService;

        public FieldPlaceholderCreator(FieldPlaceholderFactory fieldPlaceholderFactory, DummyContainerService dummyContainerService)
        {
            _fieldPlaceholderFactory = fieldPlaceholderFactory;
            _dummyContainerService = dummyContainerService;
        }

        public void CreateFieldPlaceholder()
        {
            _dummyContainerService.ExitContainersUntilDummyTagPair();
            // CurrentService is read at call time, so the result depends on which service the
            // factory holds when this runs.
            _fieldPlaceholderFactory.CurrentService.Placeholder.AsSimplePlaceholder();
        }
    }
}
