/*
 * Adds and removes bilingual reference files for a project's file data. The three public add paths
 * gather files from a file dialog, a folder tree or a map file and wrap them in a job request.
 * They pass that request to the private AddFiles, which runs it as a job behind a progress dialog
 * and reports the outcome. The remove paths ask for confirmation, remove through FileData, and
 * then report any errors FileData holds through DisplayErrors. The owner window for the dialogs is
 * resolved through the Lazy on first use.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    public class FilesController : IFilesController
    {
        /// <summary>
        /// AddFilesFromFolder searches for these extensions, putting a * in front of each to form a
        /// file pattern.
        /// </summary>
        private static readonly string SdlxliffFileTypeExtension = ".sdlxliff";
        private static readonly string ItdFileTypeExtension = ".itd";
        private static readonly string TtxFileTypeExtension = ".ttx";

        private readonly Lazy<IWin32Window> _lazyOwner;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJobService _jobService;

        public FilesController(Lazy<IWin32Window> lazyOwner, IFileData fileData,
            IMessageService messageService, IExceptionHandlingService exceptionHandlingService,
            IJobService jobService)
        {
            FileData = fileData;
            _lazyOwner = lazyOwner;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _jobService = jobService;
        }

        public IFileData FileData { get; }

        /// <summary>
        /// Adds bilingual reference files to the project.
        /// </summary>
        /// <param name="language">The project source language to be applied to the reference files.</param>
        /// <param name="allowMultiSelect">The flag to set multiselect to open file dialog.</param>
        public void AddFiles(Language language, bool allowMultiSelect, IList<IProjectFile> projectFilesToUpdate)
        {
            var files = CommonPaths.OpenBilingualReferenceFiles(_lazyOwner.Value, StringResources.PerfectMatch_OpenFiles, allowMultiSelect);
            // A cancelled dialog returns null and an empty selection returns no files, and both
            // stop here without scheduling a job.
            if (files == null || files.Length==0)
                return;

            // Only entries of projectFilesToUpdate that implement ITranslatableFile reach the
            // request, and the list must not be null because NewCollection enumerates it. Passing
            // false means that picking one file which is added without errors ends with no
            // message.
            var pp = new AddBilingualFilesJobRequest(FileData, language, NewCollection<ITranslatableFile, IProjectFile>(projectFilesToUpdate), files);
            AddFiles(pp, false);
        }

        /// <summary>
        /// Adds all bilingual reference files from a chosen folder to the project.
        /// </summary>
        /// <param name="selectedFolder">The folder to be used to populate the reference file list.</param>
        public void AddFilesFromFolder(Folder selectedFolder = null)
        {
            // All three searches cover the whole subtree, and the files are listed sdlxliff first,
            // then ttx, then itd. If none are found, the user is told and no job runs.
            var selectedFolderPath = CommonPaths.BrowseBilingualReferenceFilesFolder();
            if (selectedFolderPath == null)
                return;

            List<string> allFiles = new List<string>();

            DirectoryInfo di = new DirectoryInfo(selectedFolderPath);
            foreach (var sdlxliffFiles in di.GetFiles("*" + SdlxliffFileTypeExtension, SearchOption.AllDirectories))
            {
                allFiles.Add(sdlxliffFiles.FullName);
            }

            foreach (FileInfo ttxFiles in di.GetFiles("*" + TtxFileTypeExtension, SearchOption.AllDirectories))
            {
                allFiles.Add(ttxFiles.FullName);
            }

            foreach (FileInfo itdFiles in di.GetFiles("*" + ItdFileTypeExtension, SearchOption.AllDirectories))
            {
                allFiles.Add(itdFiles.FullName);
            }

            if (allFiles.Count == 0)
            {
                _messageService.ShowInformation(StringResources.PerfectMatch_AddFilesFromFolder_NoSdlxliffFiles);
                return;
            }

            AddBilingualFilesJobRequest pp;
            // Without a folder, the request gets a default Language and no project files. With a
            // folder, the root's Tag is passed to Language as a string, or as null if the Tag is
            // not a string. GetFiles(true) then supplies the folder's files, filtered by
            // NewCollection.
            if (selectedFolder == null)
            {
                pp = new AddBilingualFilesJobRequest(FileData, new Language(), null, allFiles);
            }
            else
            {
                var language = new Language(selectedFolder.Root.Tag as string);
                var files = selectedFolder.GetFiles(true).ToArray();
                pp = new AddBilingualFilesJobRequest(FileData, language, NewCollection<ITranslatableFile, IProjectFile>(files), allFiles);
            }

            AddFiles(pp, true);
        }

        /// <summary>
        /// Adds all bilingual reference files from a chosen reference file map to the project.
        /// </summary>
        /// <param name="selectedFolder">The folder to be used to populate the reference file list.</param>
        public void AddFilesFromMapFile(Folder selectedFolder)
        {
            var mapFile = CommonPaths.OpenBilingualReferenceFilesMapFile(_lazyOwner.Value, StringResources.PerfectMatch_OpenMapFile);
            if (mapFile == null)
            {
                return;
            }

            // Only this request also receives the message service. Passing true means that even a
            // single successful file ends with a count message.
            var pp = new AddBilingualFilesFromMapFileJobRequest(FileData, selectedFolder, mapFile, _messageService);
            AddFiles(pp, true);
        }

        /// <summary>
        /// Removes the selected bilingual reference files from the project.
        /// </summary>
        /// <param name="language">The source language that the reference files are assigned to.</param>
        /// <param name="filesToUpdate">The bilingual reference files to be removed.</param>
        public void RemoveSelectedBilingualReferenceFiles(Language language, List<IProjectFile> filesToUpdate)
        {
            if (_messageService.AskYesNoQuestion(StringResources.BilingualFilesWizardControl_ConfirmRemoveBilingualFiles) == Buttons.YesNo_Yes)
            {
                FileData.RemoveBilingualReferenceFiles(NewCollection<ITranslatableFile, IProjectFile>(filesToUpdate), language);
            }

            // FileErrors is checked whatever the answer was, so errors already held by FileData
            // are reported even when the user declines.
            if (FileData.FileErrors.Any())
            {
                DisplayErrors(FileData.FileErrors);
            }
        }

        /// <summary>
        /// Removes all bilingual reference files from the project.
        /// </summary>
        public void RemoveAllBilingualReferenceFiles()
        {
            if (_messageService.AskYesNoQuestion(StringResources.BilingualFilesWizardControl_ConfirmRemoveAllBilingualFiles) == Buttons.YesNo_Yes)
            {
                FileData.RemoveBilingualReferenceFiles();
            }

            if (FileData.FileErrors.Any())
            {
                DisplayErrors(FileData.FileErrors);
            }
        }

        /// <summary>
        /// Runs the request as a job and picks one summary: one failure alone gives a message box,
        /// any other failures give the errors dialog, and full success gives a count.
        /// </summary>
        private void AddFiles(AbstractAddBilingualFilesJobRequest request, bool showSingleFileOkMessage)
        {
            using (var progressDialog = new JobProgressDialog())
            {
                try
                {
                    // Because the progress dialog never auto-hides, it stays open until the user
                    // closes it, and the job status is read only after ShowDialog returns.
                    progressDialog.AutoHide = JobProgressDialog.AutoHideMode.Never;
                    progressDialog.Job = _jobService.ScheduleJob(request);

                    progressDialog.ShowDialog();

                    // A cancelled job ends without a message, and the finally block still empties
                    // both lists.
                    if (progressDialog.Job.Status == JobStatus.Cancelled)
                    {
                        return;
                    }

                    // totalCount adds the bad files to the added files. For example, 3 added and 1
                    // bad give 4, which is later passed with the bad count to the partial message.
                    var alreadyPresentFilesCount = request.BadFiles.Count;
                    var totalCount = alreadyPresentFilesCount + request.AddedFiles.Count;

                    // Any status other than Completed or Cancelled reports that no files were
                    // added and does not list the bad files.
                    if (progressDialog.Job.Status != JobStatus.Completed)
                    {
                        _messageService.ShowInformation(StringResources.PerfectMatch_AddFiles_NoFilesAdded);
                        return;
                    }

                    // One bad file with another added goes to the errors dialog with the partial
                    // count.
                    if (request.AddedFiles.Count == 0 && request.BadFiles.Count == 1)
                    {
                        _messageService.ShowInformation(string.Format(StringResources.PerfectMatch_AddFiles_FailedWithException, request.BadFiles[0].ErrorMessage));
                    }
                    else if (request.BadFiles.Count > 0)
                    {
                        using (var errorsDialog = new FileErrorsDialog())
                        {
                            errorsDialog.FileErrors = request.BadFiles.ToArray();
                            errorsDialog.Title = StringResources.PerfectMatch_Title_AddPreviouslyTranslatedBilingualFiles;

                            // With 2 bad and 0 added, the dialog says files were found but none
                            // were added. With 1 bad and 3 added, it formats 1 and 4 into the
                            // partial message.
                            if (request.AddedFiles.Count == 0)
                            {
                                errorsDialog.ErrorMessage = StringResources.PerfectMatch_AddFiles_FileFoundButNoneAdded;
                            }
                            else
                            {
                                errorsDialog.ErrorMessage = string.Format(StringResources.PerfectMatch_AddFiles_SomeFilesAdded, request.BadFiles.Count, totalCount);
                            }

                            errorsDialog.ShowDialog();
                        }
                    }
                    else if (showSingleFileOkMessage || totalCount > 1)
                    {
                        _messageService.ShowInformation(string.Format(StringResources.PerfectMatch_AddFiles_AllFilesAdded, request.AddedFiles.Count));
                    }
                }
                catch (Exception e)
                {
                    _exceptionHandlingService.HandleException(e);
                }
                finally
                {
                    // Both lists are emptied on every exit, including cancel and exceptions.
                    request.AddedFiles.Clear();
                    request.BadFiles.Clear();
                }
            }
        }

        private void DisplayErrors(List<FileError> fileErrors)
        {
            // A single error names its file in an error message, several go to the errors dialog,
            // and none shows nothing.
            if (fileErrors.Count == 1)
            {
                _messageService.ShowError(string.Format(StringResources.PerfectMatch_RemoveFiles_SingleError, fileErrors[0].FilePath, fileErrors[0].ErrorMessage));
            }
            else if (fileErrors.Count > 1)
            {
                using (var errorsDialog = new FileErrorsDialog())
                {
                    errorsDialog.FileErrors = fileErrors.ToArray();
                    errorsDialog.Title = StringResources.PerfectMatch_Title_RemovePreviouslyTranslatedBilingualFiles;
                    errorsDialog.ErrorMessage = StringResources.PerfectMatch_RemoveFiles_MultipleError;
                    errorsDialog.ShowDialog();
                }
            }

            // The list it is given is cleared after display, whether or not anything was shown.
            fileErrors.Clear();
        }

        /// <summary>
        /// OfType drops elements that are not of type Target, null ones included, and the result is
        /// a new list. A null source throws.
        /// </summary>
        private ICollection<Target> NewCollection<Target, Source>(ICollection<Source> source) where Target : class
        {
            return source.OfType<Target>().ToList();
        }
    }
}
