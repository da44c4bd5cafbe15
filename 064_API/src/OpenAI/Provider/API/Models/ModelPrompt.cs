namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A prompt of the provider's settings: its system instructions, the user's text and, when a comment is asked
    /// for, the comment's prompt; the selected prompt and the prompts' order are kept with it.
    /// </summary>
    public class ModelPrompt
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string SystemText { get; set; }
        public string Text { get; set; }
        public bool IncludeComment { get; set; }
        public string CommentPrompt { get; set; }
        public bool Selected { get; set; }
        public int Order { get; set; }
    }
}
