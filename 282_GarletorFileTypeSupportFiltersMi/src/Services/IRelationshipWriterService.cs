/*
 * Disposable relationship writer; Initialize takes the extracted archive path, target folder and
 * relationship file name, and Process does the writing.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal interface IRelationshipWriterService :
        IDisposable
    {
        void Initialize(string extractedArchivePath, string targetFolderPath, string relationshipFileName);

        void Process();
    }
}
