namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    /// <summary>
    /// The placeholder a special symbol of the text is shown with: its tag content and display text.
    /// </summary>
    public abstract class SpecialSymbolPlaceholder
    {
        protected SpecialSymbolPlaceholder(string tagContent, string displayText)
        {
            TagContent = tagContent;
            DisplayText = displayText;
        }

        public string TagContent { get; }

        public string DisplayText { get; }
    }
}
