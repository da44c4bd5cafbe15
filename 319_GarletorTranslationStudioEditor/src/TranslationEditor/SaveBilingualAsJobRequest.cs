/*
 * Saves the bilingual document to the given file paths as a background job and reports the result
 * back to the document. Execute passes the paths, the copy flag and the job context to the
 * document's save routine. AfterExecute checks the job status. On failure it reports the exception
 * and calls the document's save-failed handler. On completion it calls the completion handler with
 * the copy flag.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class SaveBilingualAsJobRequest : AbstractJobRequest
    {
        private readonly string[] _bilingualFilePaths;
        private readonly TranslatableDocument _document;
        private readonly bool _copy;

        /// <summary>
        /// The job title fills its format placeholder with an empty string.
        /// </summary>
        public SaveBilingualAsJobRequest(TranslatableDocument document, String[] bilingualFilePaths, Boolean copy) : base(string.Format(StringResources.TranslatableDocument_SaveBilingualAs, ""), true)
        {
            _document = document;
            _bilingualFilePaths = bilingualFilePaths;
            _copy = copy;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _document.SaveBilingualImpl(_bilingualFilePaths, _copy, context);
        }

        public override void AfterExecute(IJob job)
        {
            // Any status other than Failed or Complete leads to no action.
            switch (job.Status)
            {
                case JobStatus.Failed:                  
                    GlobalServices.ExceptionHandlingService.HandleException(job.Exception,
                        string.Format(StringResources.TranslatableDocument_SaveBiligualAsFailed, "", job.Exception.Message));
                    var documentErrorEventArgs = new DocumentErrorEventArgs(job.Exception);
                    _document.OnSaveFailed(documentErrorEventArgs);
                    break;

                case JobStatus.Complete:
                    _document.OnSavedBilingualImpl(_copy);
                    break;
            }
        }
    }
}
