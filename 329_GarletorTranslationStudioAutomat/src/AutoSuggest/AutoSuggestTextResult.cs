namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{
    /// <summary>
    /// An auto suggestion result that uses a string of text for completion.
    /// </summary>
    public class AutoSuggestTextResult : AbstractAutoSuggestResult
    {
        /// <summary>
        /// The constructor for AutoSuggestTextResult.
        /// </summary>
        /// <param name="editingContext"></param>
        public AutoSuggestTextResult(AbstractEditingContext editingContext) : base(editingContext)
        {
        }

        /// <summary>
        /// The constructor for AutoSuggestTextResult.
        /// </summary>
        /// <param name="editingContext"></param>
        /// <param name="autosuggestText"></param>
        public AutoSuggestTextResult(AbstractEditingContext editingContext, string autosuggestText) : base(editingContext)
        {
            // Text stays null when the single-argument constructor is used, unless it is set
            // later.
            Text = autosuggestText;
        }

        /// <summary>
        /// The suggested text
        /// </summary>
        public string Text { get; set; }
    }
}
