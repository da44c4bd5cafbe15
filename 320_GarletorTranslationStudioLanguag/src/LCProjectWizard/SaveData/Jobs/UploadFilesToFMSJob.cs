/*
 * A job request that uploads one wizard file through the file management provider. It keeps the
 * resulting stored-file record in LCFile, which SaveProjectOperation later reads to build the
 * attach-file jobs. The file's name is used as the job name.
 */
using System;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.FileManagement.Models;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class UploadFilesToFMSJob : AbstractJobRequest
    {
        private readonly IFileManagementProvider _fileManagementProvider;

        public File FileToUpload { get; set; }
        public StoredFile LCFile { get; set; }

        public UploadFilesToFMSJob(IFileManagementProvider fileManagementProvider, File fileToUpload)
            : base(fileToUpload.FileName)
        {
            FileToUpload = fileToUpload;
            _fileManagementProvider = fileManagementProvider;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                // LCFile stays null until an upload completes, and is also null when the service
                // returns no stored file.
                LCFile = Task.Run(() => _fileManagementProvider.UploadFile(FileToUpload.FilePath))
                    .GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                // On any failure the execution context is cancelled first. `throw;` then rethrows
                // the same exception with its stack trace intact, so the job service still
                // receives it.
                context.Cancel();
                throw;
            }

         }     
    }
}
