/*
 * Creates the parts of a termbase configuration behind their interfaces: the server, a filter, an
 * index and a language mapping. Each call returns a new object built from its arguments, which are
 * passed through unchanged with no checks.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// Makes the parts of a project's termbase configuration.
    /// </summary>
    public class ProjectTermbaseConfigurationFactory : IProjectTermbaseConfigurationFactory
    {
        public IProjectTermbaseServer CreateTermbaseServer(Uri serverConnectionUri)
        {
            return new ProjectTermbaseServer(serverConnectionUri);
        }

        public IProjectTermbaseFilter CreateTermbaseFilter(int id, string name)
        {
            return new ProjectTermbaseFilter(id, name);
        }

        public IProjectTermbaseIndex CreateTermbaseIndex(string name)
        {
            return new ProjectTermbaseIndex(name);
        }

        /// <summary>
        /// The new mapping raises no event for its starting index, only for later changes.
        /// </summary>
        public IProjectTermbaseLanguageIndex CreateTermbaseLanguageIndex(Language language, IProjectTermbaseIndex termbaseIndex)
        {
            return new ProjectTermbaseLanguageIndex(language, termbaseIndex);
        }
    }
}
