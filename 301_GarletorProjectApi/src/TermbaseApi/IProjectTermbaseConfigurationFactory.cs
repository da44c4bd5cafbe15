/*
 * Builds the parts of a project termbase configuration: a server from its connection address, a
 * filter from its id and name, and indexes tied to project languages.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Makes the parts of a termbase configuration.
    /// </summary>
    public interface IProjectTermbaseConfigurationFactory
    {
        IProjectTermbaseServer CreateTermbaseServer(Uri serverConnectionUri);

        IProjectTermbaseFilter CreateTermbaseFilter(int id, string name);

        IProjectTermbaseIndex CreateTermbaseIndex(string name);

        /// <summary>
        /// Pairs a project language with the termbase index that holds its terms, such as one made
        /// by CreateTermbaseIndex.
        /// </summary>
        IProjectTermbaseLanguageIndex CreateTermbaseLanguageIndex(Language language, IProjectTermbaseIndex termbaseIndex);
    }
}
