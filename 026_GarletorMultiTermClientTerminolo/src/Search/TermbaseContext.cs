/*
 * Groups a terminology provider with the source and target languages that one termbase search
 * uses.
 */
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public class TermbaseContext
    {
        #region public properties
        public ITerminologyProvider Termbase { get; set; }
        public ILanguage SourceIndex { get; set; }
        public ILanguage TargetIndex { get; set; }
        #endregion //public properties
    }
}
