using Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents Question Response
    /// </summary>
    public class QuestionResponse
    {
        /// <summary>
        /// Result: ok or error
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Give an answer
        /// 1. Command suggester - (I want to create project, run report, save/close project, export project, open project etc)
        /// 2. Glossary suggester - ( Where can I find terms?) - Optional
        /// 3. Customer service suggester - (How can I contact support team?) [customer service statis messages]
        /// 3. Documentation suggester - Lucene - (Can I add or edit terms?) - return url
        /// 4. Plugin suggester - ( What is the name of plugin.......?)
        /// 5. Predefined suggester - (How can I add a new customer in OnlineHelp - Question to OH team for FAQ)
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// Related snippet details
        /// </summary>
        public Snippet[] Snippets { get; set; }

        /// <summary>
        /// ReferenceId
        /// </summary>
        public string ReferenceId { get; set; }

        /// <summary>
        /// Suggested action
        /// </summary>
        public SuggestedAction SuggestedAction { get; set; }

        /// <summary>
        /// Remaining usage info
        /// </summary>
        public UsageInfo UsageInfo { get; set; }
    }
}
