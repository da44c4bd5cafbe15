/*
 * Bilingual content handler that records the file properties seen during a parse and then decides
 * what to do with the file's first dependency file. A native dependency that exists on disk is
 * registered as the source file's native version in the project repository. A missing one is
 * reported by file name on the request. Generated dependencies, or files with none, are left
 * alone.
 */
using System.Linq;

using Garletor.Core.Bcm.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class EmbeddecContentExtractor : AbstractBilingualContentHandler
    {
        private IFileProperties _fileInfo;

        /// <summary>
        /// Only the first properties received are kept. Later calls during the same parse are
        /// ignored.
        /// </summary>
        public override void SetFileProperties(IFileProperties fileInfo)
        {
            if (_fileInfo is null)
            {
                _fileInfo = fileInfo;
            }
        }

        public void ExtractEmbeddedFile(ITranslatableFile translatableFile, IProject project, IProjectRepository projectRepository,
            MigrateToCloudRequestData migrateToCloudRequestData)
        {
            // Requires SetFileProperties to have been called, which the parse does. Only the first
            // dependency file is examined.
            var dependencyFile = _fileInfo.FileConversionProperties.DependencyFiles.FirstOrDefault();
            if (dependencyFile is null)
            {
                return;
            }

            var type = GetFileType(translatableFile, dependencyFile);
            if (type == DependencyFileType.Generated)
            {
                return;
            }

            // Any type other than Generated or Native falls through and does nothing.
            if (type == DependencyFileType.Native)
            {
                if (dependencyFile.FileExists)
                {
                    projectRepository.AddNativeFileVersionForSourceFile(project, translatableFile, dependencyFile.CurrentFilePath);
                }
                else
                {
                    migrateToCloudRequestData.FilesWithoutNativeVersion.Add(translatableFile.Filename);
                }
            }
        }

        protected virtual DependencyFileType GetFileType(ITranslatableFile translatableFile, IDependencyFileProperties dependancyFile)
        {
            // The type is decided from the dependency's id together with the translatable file's
            // file type definition id.
            return DependencyFileHelper.GetDependencyFileType(dependancyFile?.Id, translatableFile.FileTypeDefinitionId);
        }
    }
}
