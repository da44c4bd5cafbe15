using Garletor.Core.Globalization;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The termbase index a project language is looked up in.
    /// </summary>
    public class TermbaseLanguageIndex
    {
        public TermbaseLanguageIndex(Language projectLanguage, TermbaseIndex termbaseIndex)
        {
            ProjectLanguage = projectLanguage;
            TermbaseIndex = termbaseIndex;
        }

        /// <summary>
        /// The language of the project.
        /// </summary>
        public Language ProjectLanguage { get; set; }

        /// <summary>
        /// The index of the termbases for it; null when the language is not looked up.
        /// </summary>
        public TermbaseIndex TermbaseIndex { get; set; }
    }
}
