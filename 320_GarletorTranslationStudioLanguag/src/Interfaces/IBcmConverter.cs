/*
 * Converts between bilingual SDLXLIFF files and BCM documents in both directions, including
 * separating out dependency files.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IBcmConverter
    {
        /// <summary>
        /// Builds a BCM document from an SDLXLIFF file plus its original document, for the given
        /// source and target cultures.
        /// </summary>
        Document UpdateBcmFromSdlxliff(string sdlxliffFilePath, string originalDocumentFilePath, CultureCode sourceCultureInfo, CultureCode targetCultureInfo);

        /// <summary>
        /// Writes BCM document data into the project file as SDLXLIFF; the service client and
        /// source file are optional.
        /// </summary>
        Task ConvertToSdlxliff(string bcmDocumentData, IProjectFile file, IStudioBFFService studioBFFService = null, IProjectFile sourceFile = null);

        (Document bcmDocument, List<DependencyFile> dependencyFiles) ConvertToBcmDocumentAndDependencies(string sdlxliffFilePath, int subContentFileSize = 1024);
    }
}
