/*
 * Event data that carries a single project termbase, set once in the constructor and exposed
 * read-only.
 */
using System;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
    internal class ProjectTermbaseEventArgs : EventArgs
    {
        private readonly IProjectTermbase _termbase;

        public ProjectTermbaseEventArgs(IProjectTermbase termbase)
        {
            _termbase = termbase;
        }

        public IProjectTermbase Termbase => _termbase;
    }
}
