/*
 * Initialize takes the extracted archive path, target folder and relationship file name before
 * Process runs. The service is disposable.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal interface IRelationshipWriterService : IDisposable
    {
        void Initialize(string extractedArchivePath, string targetFolderPath, string relationshipFileName);

        void Process();
    }
}
