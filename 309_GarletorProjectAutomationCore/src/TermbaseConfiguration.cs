using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The termbases of a project: which ones are searched, which of their indexes stand for
    /// which project language, and how terms are recognized.
    /// </summary>
    public class TermbaseConfiguration
    {
        public TermbaseConfiguration()
        {
            Termbases = new List<Termbase>();
            LanguageIndexes = new List<TermbaseLanguageIndex>();
            RecognitionOptions = new TermRecognitionOptions();
        }

        /// <summary>
        /// The address of the termbase server the server termbases are on; null for local ones only.
        /// </summary>
        public string TermbaseServerUri { get; set; }

        /// <summary>
        /// The termbases, in the order they are searched.
        /// </summary>
        public List<Termbase> Termbases { get; private set; }

        /// <summary>
        /// The index of the termbases that each project language is looked up in.
        /// </summary>
        public List<TermbaseLanguageIndex> LanguageIndexes { get; private set; }

        /// <summary>
        /// How terms are recognized in the documents.
        /// </summary>
        public TermRecognitionOptions RecognitionOptions { get; set; }
    }
}
