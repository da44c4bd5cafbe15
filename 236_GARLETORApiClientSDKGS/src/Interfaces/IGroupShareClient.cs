/*
 * Declares an asynchronous client call that returns an array of file versions for a language file
 * ID.
 */
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Interfaces
{
    public interface IGroupShareClient
    {
        Task<FileVersion[]> GetFileVersions(string languageFileId);
    }
}
