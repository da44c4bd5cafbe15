/*
 * Converts every source and target translatable file to a BCM document serialized as JSON beside
 * the original file, then saves the project and passes the request along the handler chain. Source
 * files that are bilingual first have their embedded native file extracted through
 * EmbeddecContentExtractor. The .bcm naming rule is shared with CreateCloudPackageHandler, which
 * packages these files, so this handler must run before it. Any failure deletes the .bcm files for
 * the whole file list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class ConvertTranslatableFilesToBCMHandler : Handler<MigrateToCloudRequestData>
    {
        private const string BcmExtension = "bcm";
        private readonly IBcmConverter _bcmConverter;
        private readonly ITranslatableFile[] _translatableFiles;
        private readonly ITranslatableFile[] _sourceTranslatableFiles;
        private readonly IFile _fileWrapper;
        private readonly ILogger _logger;

        public ConvertTranslatableFilesToBCMHandler(IBcmConverter bcmConverter, ITranslatableFile[] translatableFiles,
            ITranslatableFile[] sourceTranslatableFiles, IFile fileWrapper, ILogger logger)
        {
            _bcmConverter = bcmConverter;
            _translatableFiles = translatableFiles;
            _sourceTranslatableFiles = sourceTranslatableFiles;
            _fileWrapper = fileWrapper;
            _logger = logger;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            // Sources come first because Concat keeps the order of its inputs. This combined list
            // is also what Cleanup walks, so a failure removes .bcm files for every file, whether
            // it was reached or not.
            var translatableFiles = _sourceTranslatableFiles.Concat(_translatableFiles).ToList();
            foreach (var translatableFile in translatableFiles)
            {
                try
                {
                    GenerateBcmFile(translatableFile, migrateToCloudRequestData);
                }
                catch (IOException)
                {
                    // An IOException ends the step without an exception. The output is removed,
                    // the failing file's name is recorded on the request, and returning here skips
                    // both the project save and base.Handle, so later handlers do not run.
                    Cleanup(translatableFiles);
                    migrateToCloudRequestData.FileWithMissingPreTweakDependencyFile = translatableFile.Filename;
                    return;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with the file path, the partial output is
                    // removed, and the exception is rethrown to the caller.
                    _logger.LogError(ex, "For file " + translatableFile.LocalFilePath + " " + ex.Message);
                    Cleanup(translatableFiles);
                    throw;
                }
            }

            // The project is saved once, after all conversions succeed, through the first source
            // file's project.
            _sourceTranslatableFiles.FirstOrDefault().Project.Save();
            base.Handle(migrateToCloudRequestData);
        }

        private void GenerateBcmFile(ITranslatableFile translatableFile, MigrateToCloudRequestData migrateToCloudRequestData)
        {
            // Only a source file whose first revision is bilingual has its embedded native file
            // extracted. Every other file goes straight to conversion.
            if (translatableFile.IsSource && translatableFile.Revisions.Any() &&
                translatableFile.Revisions.FirstOrDefault().IsBilingual)
            {
                ExtractEmbeddedFile(translatableFile, migrateToCloudRequestData);
            }

            var (bcmFile, dependencyFiles) = _bcmConverter.ConvertToBcmDocumentAndDependencies(translatableFile.LocalFilePath, 1024);
            if (translatableFile.IsSource)
            {
                // Dependency files from the converter are attached to the document's first file
                // only for sources. For targets they are dropped.
                bcmFile.Files[0].DependencyFiles = dependencyFiles;
            }

            string json = JsonConvert.SerializeObject(bcmFile);
            // The JSON is written next to the original with the extension swapped, so
            // folder\doc.xlf becomes folder\doc.bcm. Cleanup and CreateCloudPackageHandler build
            // the same path the same way.
            _fileWrapper.WriteAllText(Path.ChangeExtension(translatableFile.LocalFilePath, BcmExtension), json);
        }

        private void Cleanup(List<ITranslatableFile> translatableFiles)
        {
            // delete the already created files
            foreach (var file in translatableFiles)
            {
                var filePath = Path.ChangeExtension(file.LocalFilePath, BcmExtension);
                // The existence check lets the loop cover files that never got a .bcm written.
                if (_fileWrapper.Exists(filePath))
                {
                    _fileWrapper.Delete(filePath);
                }
            }
        }

        private void ExtractEmbeddedFile(ITranslatableFile translatableFile, MigrateToCloudRequestData migrateToCloudRequestData)
        {
            // The file is parsed into a new bilingual document with the project's filter manager.
            // The extractor is attached as a processor so the parse hands it the file properties.
            // ExtractEmbeddedFile must follow Parse because it reads those properties.
            var project = translatableFile.Project as ProjectApi.Implementation.Project;
            var bilingualDocumentFactory = new TranslationStudio.Common.Files.Preview.BilingualDocumentFactory();
            var bilingualDocument = bilingualDocumentFactory.GetBilingualDocument();
            var contentExtractor = new EmbeddecContentExtractor();
            var converterToBilingual = project.FileTypeConfiguration.FilterManager.GetConverterToBilingual(new[] { translatableFile.LocalFilePath }, bilingualDocument.ContentInput, null, translatableFile.Language.CultureInfo);
            converterToBilingual.AddBilingualProcessor(new FileTypeSupport.Framework.Core.Utilities.BilingualApi.BilingualContentHandlerAdapter(contentExtractor));

            converterToBilingual.Parse();
            contentExtractor.ExtractEmbeddedFile(translatableFile, project, project.ProjectRepository, migrateToCloudRequestData);
        }
    }
}
