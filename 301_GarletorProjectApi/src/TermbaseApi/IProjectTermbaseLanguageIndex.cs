using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Which termbase index holds the terms of a project language.
    /// </summary>
    public interface IProjectTermbaseLanguageIndex
    {
        event EventHandler<ProjectTermbaseIndexChangedEventArgs> TermbaseIndexChanged;

        Language Language { get; }

        /// <summary>
        /// The index; null while the language has none.
        /// </summary>
        IProjectTermbaseIndex TermbaseIndex { get; set; }
    }
}
