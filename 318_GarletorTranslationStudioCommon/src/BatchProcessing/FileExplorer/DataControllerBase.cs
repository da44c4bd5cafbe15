/*
 * Maps reviewed files to a project's translatable files in one of two ways: one file at a time
 * through a file dialog, or in bulk by matching the paths of files picked from a folder. Dialogs,
 * confirmations and user messages all go through the injected helper, and every mapping change is
 * passed to FileData, so the class itself only decides which reviewed file belongs to which
 * project file. The bulk path first collects the distinct languages of the given files. It then
 * builds an expected relative path for each file and hands it to the candidate picker, which
 * records the mapping and updates the shared counter and match flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
    public class DataControllerBase : IDataController
    {
        private readonly IDataControllerHelper _helper;
        private const string GarletorXliffExtension = ".sdlxliff";

        public DataControllerBase(IDataControllerHelper helper, IInterimFileData fileData)
        {
            _helper = helper;
            FileData = fileData;
        }

        public IInterimFileData FileData { get; set; }
        public IProject Project { get; set; }
        public Folder SelectedFolder { get; set; }

        public void AddSpecificFile(Folder selectedFolder, ProjectFileModel projectFile)
        {
            // The mapping language comes from the tag string of the selected folder's root; with
            // no folder selected a default Language is used.
            var relatedLanguage = selectedFolder != null ? new Garletor.Core.Globalization.Language(selectedFolder.Root.Tag as string) : new Garletor.Core.Globalization.Language();

            var fileFilter = GetFileFilter(projectFile);

            // A null path means the dialog returned no file, and nothing is mapped.
            var filePath = _helper.OpenFiles(StringResources.RetrofitWizardPage_SelectReviewedTargetFile, fileFilter);

            if (filePath == null)
            {
                return;
            }

            var translatableFile = projectFile.ProjectFile as ITranslatableFile;

            // A source file's reviewed version is mapped to all of its target-language files,
            // while a target file maps only to itself. The cast result is dereferenced, so the
            // project file must be an ITranslatableFile.
            var relatedFiles = translatableFile.IsSource ? translatableFile.TargetLanguageFiles : new[] { translatableFile };

            var added = FileData.AddFile(relatedLanguage, relatedFiles, new[] { filePath });

            // Subclasses receive AddFile's result and the chosen path through this hook.
            PostAddingOperations(added, filePath);
        }

        /// <summary>
        /// Builds a dialog filter of the form "Name (*ext)|*ext|All (*.*)|*.*", with the
        /// reviewed-file extension listed first; when the helper returns no extension only the
        /// all-files entry remains.
        /// </summary>
        protected virtual string GetFileFilter(ProjectFileModel projectFile)
        {
            var fileExtension = _helper.GetReviewedFileExtension(projectFile.ProjectFile);

            return string.IsNullOrEmpty(fileExtension) ? $"{StringResources.RetrofitWizardPage_AddFiles_FileDialogFilterName_AllFiles} (*.*)|*.*"
                : $"{StringResources.RetrofitWizardPage_AddFiles_FileDialogFilterName_ReviewedFiles} (*{fileExtension})|*{fileExtension}|{StringResources.RetrofitWizardPage_AddFiles_FileDialogFilterName_AllFiles} (*.*)|*.*";
        }

        /// <summary>
        /// Extension point after a single-file add; the base class does nothing here.
        /// </summary>
        protected virtual void PostAddingOperations(bool added, string fileToAdd)
        {
        }

        public void AddFilesFromFolder(ITranslatableFile[] filesInProject)
        {
            var filesToAdd = _helper.GetFilesFromFolder();

            // A null result from the folder picker ends the operation without any message to the
            // user.
            if (filesToAdd == null)
            {
                return;
            }

            List<FileError> unmappedFiles;
            int filesAdded;

            ListOfUnMappedFiles(filesInProject, filesToAdd, out unmappedFiles, out filesAdded);

            _helper.InformUser(filesInProject, unmappedFiles, filesAdded);
        }

        /// <summary>
        /// Adds a warning to unmappedFiles for each project file that got no reviewed file, and
        /// sets filesAdded to the number of files that did.
        /// </summary>
        private void ListOfUnMappedFiles(ITranslatableFile[] filesInProject, string[] filesToAdd, out List<FileError> unmappedFiles, out int filesAdded)
        {
            unmappedFiles = new List<FileError>();

            var sourceFileLanguageIsoEncodedList = new List<string>();
            // The distinct languages among the given files decide below whether expected paths
            // need a language folder.
            foreach (var translatableFile in filesInProject)
            {
                var language = translatableFile.Language.IsoAbbreviation;
                if (!sourceFileLanguageIsoEncodedList.Contains(language))
                {
                    sourceFileLanguageIsoEncodedList.Add(language);
                }
            }

            filesAdded = 0;
            foreach (var translatableFile in filesInProject)
            {
                bool match = false;
                string target = translatableFile.CurrentFilename;
                // The .sdlxliff suffix is compared case-insensitively and cut off, so the expected
                // name is that of the native reviewed file.
                if (target.EndsWith(GarletorXliffExtension, StringComparison.InvariantCultureIgnoreCase))
                {
                    target = target.Substring(0, target.LastIndexOf(GarletorXliffExtension, StringComparison.InvariantCultureIgnoreCase));
                }

                target = Path.Combine(translatableFile.FolderInProject, target);

                // When files from more than one language are given, the ISO code is prefixed as a
                // top folder. Example: "Doc.docx.sdlxliff" in folder "Sub" for de-DE, with fr-FR
                // files also present, yields "de-DE\Sub\Doc.docx"; with one language it stays
                // "Sub\Doc.docx".
                if (sourceFileLanguageIsoEncodedList.Count > 1)
                {
                    target = Path.Combine(translatableFile.Language.IsoAbbreviation, target);
                }

                ProcessProposedFiles(filesToAdd, ref filesAdded, translatableFile, ref match, target);

                if (!match)
                {
                    // No reviewed file found in the specified folder
                    unmappedFiles.Add(new FileError
                    {
                        FilePath = translatableFile.LocalFilePath,
                        ErrorMessage = StringResources.RetrofitWizardPage_AddFilesFromFolder_FailedReason,
                        Severity = FileTypeSupport.Framework.NativeApi.ErrorLevel.Warning
                    });
                }
            }
        }

        private void ProcessProposedFiles(string[] filesToAdd, ref int filesAdded, ITranslatableFile translatableFile, ref bool match, string target)
        {
            // A candidate matches when its full path contains the expected relative path anywhere,
            // compared case-sensitively. Candidates are not removed, so one reviewed file can be
            // mapped to several project files.
            var proposedFiles = filesToAdd.Where(x => x.Contains(target)).ToArray();
            if (proposedFiles.Length != 0)
            {
                string filePath = null;
                if (proposedFiles.Length == 1)
                {
                    filePath = proposedFiles[0];
                }
                else
                {
                    // With several candidates, the first one ending in the reviewed extension
                    // wins, after a leading "*." is stripped; if none does, the shortest path is
                    // taken. Example: "...\Sub\Doc.docx" and "...\Sub\Doc.docx.bak" with extension
                    // "*.docx" picks the first.
                    var fileExtension = _helper.GetReviewedFileExtension(translatableFile);
                    if (!string.IsNullOrEmpty(fileExtension))
                    {
                        if (fileExtension.StartsWith("*."))
                        {
                            fileExtension = fileExtension.Substring(2);
                        }
                        filePath = proposedFiles.FirstOrDefault(x => x.EndsWith(fileExtension, StringComparison.InvariantCultureIgnoreCase));
                    }
                    if (string.IsNullOrEmpty(filePath))
                    {
                        filePath = proposedFiles.OrderBy(x => x.Length).First();
                    }
                }

                FileData.AddFile(translatableFile.Language, new[] { translatableFile }, new[] { filePath });
                // The counter rises for each file a candidate was found for, whatever AddFile
                // reports.
                filesAdded++;

                match = true;
            }
        }

        public void RemoveAllMappingsFromProject()
        {
            // Mappings are cleared only when the user confirms.
            if (_helper.AskForRemoveFilesConfirmation())
            {
                FileData.RemoveAllReviewMappingsInProject();
            }
        }

        public void RemoveSelectedReviewDocument(ProjectFileModel selectedProjectFile)
        {
            // The review mapping is removed by the project file's Guid.
            FileData.RemoveReviewFileByGuid(selectedProjectFile.ProjectFile.Guid);
        }
    }
}
