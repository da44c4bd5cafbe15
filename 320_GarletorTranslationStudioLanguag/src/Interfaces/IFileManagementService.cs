/*
 * Declares upload, download and target-file import operations; ImportTargetFile and
 * TaskStatusFromImport both return TaskDetailsResponse, the latter looked up by a task id string.
 */
using Garletor.TranslationStudio.LanguageCloud.Packaging.Requests;
using Garletor.TranslationStudio.LanguageCloud.Packaging.Responses;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IFileManagementService
    {
        UploadFileResponse UploadFile(UploadFileRequest uploadFileRequest);

        (bool downloadFilesucceeded, string localImportFile) DownloadFile(string storeFileId);

        /// <summary>
        /// Asynchronous overload taking only a file path, whereas the other UploadFile takes a
        /// request object and returns directly.
        /// </summary>
        Task<UploadFileResponse> UploadFile(string filePath);

        TaskDetailsResponse ImportTargetFile(string projectId, string targetFileId, SettingsRequest content);

        TaskDetailsResponse TaskStatusFromImport(string taskIdReturnedFromImport);
    }
}
