/*
 * Asynchronously downloads the given translatable files of a project, logging through the supplied
 * logger.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudFileDownloadWrapper
    {
        Task DownloadAsync(ITranslatableFile[] files, IProject project, ILogger logger);
    }
}
