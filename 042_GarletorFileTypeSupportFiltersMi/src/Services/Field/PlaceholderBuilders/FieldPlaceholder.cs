namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    /// <summary>
    /// The placeholder of the current field, about to be put in place of the field: as it is, or
    /// with the translatable parts of its instruction text taken out.
    /// </summary>
    internal class FieldPlaceholder
    {
        private readonly FieldPlaceholderService _fieldPlaceholderService;

        public FieldPlaceholder(FieldPlaceholderService fieldPlaceholderService)
        {
            _fieldPlaceholderService = fieldPlaceholderService;
        }

        public void AsSimplePlaceholder()
        {
            _fieldPlaceholderService.AddPlaceholder(false);
        }

        public void WithInstructionTextExtracted()
        {
            _fieldPlaceholderService.AddPlaceholder(true);
        }
    }
}
