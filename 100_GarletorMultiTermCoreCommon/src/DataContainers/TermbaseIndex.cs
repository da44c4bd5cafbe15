using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    /// <summary>
    /// One index (language) of a termbase: its name as the termbase shows it and its locale.
    /// </summary>
    public class TermbaseIndex : ITermbaseIndex
    {
        public TermbaseIndex(string language, string locale)
        {
            Language = language;
            Locale = locale;
        }

        public string Language { get; set; }

        public string Locale { get; set; }

        /// <summary>
        /// True for an index that only takes target terms, so it cannot be the source.
        /// </summary>
        public bool IsTargetOnly { get; set; }
    }
}
