/*
 * Asynchronous calls for translation: TriggerTranslation sends a file's content and name for a job
 * and returns an int document id, which QueryTranslationStatus and DownloadTranslation then take.
 */
using System;
using System.Threading.Tasks;
using System.IO;

using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.Core.Globalization.Async;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
    /// <summary>
    /// Interface for calling translate API.
    /// </summary>
    public interface ITranslateService : IDisposable
    {
        /// <summary>
        /// Writes the translated result into the stream the caller supplies.
        /// </summary>
        Task DownloadTranslation(int documentId, Stream destination);

        Task<int> TriggerTranslation(
            int jobId,
            Stream translatableFileContent,
            string fileName,
            TranslatableDocumentInfo translatableDocumentInfo);

        Task<TranslationStatus> QueryTranslationStatus(int documentId);
    }
}
