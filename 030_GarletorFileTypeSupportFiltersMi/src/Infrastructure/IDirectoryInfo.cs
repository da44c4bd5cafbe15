/*
 * Wraps a directory: checks that it exists, reaches its parent, creates or deletes it, and adds up
 * sizes selected by directory and file predicates.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface IDirectoryInfo
    {
        bool Exists { get; }
        IDirectoryInfo Parent { get; }

        void Create();
        void Delete();
        long DetermineTotalSize(Predicate<string> directoriesFilter, Predicate<string> filesFilter);
    }
}
