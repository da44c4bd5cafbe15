/*
 * Wraps a file: whether it exists, its size, its last write time in UTC, and copying it over a
 * destination path.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface IFileInfo
    {
        bool Exists { get; }
        long Length { get; }
        DateTime LastWriteTimeUtc { get; }
        void CopyOver(string destinationPath);
    }
}
