/*
 * Ties one project language to the termbase index that holds its terms. The language is fixed at
 * construction. The index can be replaced, and each real change raises TermbaseIndexChanged with
 * the old and the new index.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// The termbase index that holds the terms of one project language.
    /// </summary>
    public class ProjectTermbaseLanguageIndex : IProjectTermbaseLanguageIndex
    {
        private IProjectTermbaseIndex _termbaseIndex;

        public ProjectTermbaseLanguageIndex(Language language, IProjectTermbaseIndex termbaseIndex)
        {
            Language = language;
            // The starting index is stored directly, so no event is raised for it.
            _termbaseIndex = termbaseIndex;
        }

        public event EventHandler<ProjectTermbaseIndexChangedEventArgs> TermbaseIndexChanged;

        public Language Language { get; private set; }

        public IProjectTermbaseIndex TermbaseIndex
        {
            get { return _termbaseIndex; }
            set
            {
                // Static Equals treats two nulls as equal and otherwise calls the current index's
                // Equals. A new ProjectTermbaseIndex with the same name therefore changes nothing
                // and raises no event.
                if (Equals(_termbaseIndex, value))
                {
                    return;
                }
                IProjectTermbaseIndex old = _termbaseIndex;
                _termbaseIndex = value;
                // The handler is copied first, so a handler removed between the check and the call
                // cannot leave a null to invoke.
                EventHandler<ProjectTermbaseIndexChangedEventArgs> handler = TermbaseIndexChanged;
                if (handler != null)
                {
                    handler(this, new ProjectTermbaseIndexChangedEventArgs(old, value));
                }
            }
        }
    }
}
