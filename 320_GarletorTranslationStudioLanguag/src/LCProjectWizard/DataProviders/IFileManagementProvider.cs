/*
 * Asynchronous upload contract: one call gets an upload token for a file extension and size,
 * another uploads a path and yields a StoredFile.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.FileManagement;
using Garletor.ApiClientSdk.FileManagement.Client;
using Garletor.ApiClientSdk.FileManagement.Models;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IFileManagementProvider
    {
        Task<string> GetUploadToken(string extension, int size);
        Task<StoredFile> UploadFile(string path);
    }
}
