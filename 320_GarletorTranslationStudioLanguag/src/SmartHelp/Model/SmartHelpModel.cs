using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model
{
    /// <summary>
    /// One message of the help conversation: a question, an answer, or the citations of an answer, with the knowledge
    /// base snippets the answer rests on.
    /// </summary>
    public class SmartHelpModel
    {
        public string Message { get; set; }

        public MessageType MessageType { get; set; }

        /// <summary>
        /// True for the message that lists an answer's citations; an answer itself shows its snippets as a link to them.
        /// </summary>
        public bool IsCitation { get; set; }

        public IList<Snippet> Snippets { get; set; } = new List<Snippet>();
    }
}
