/*
 * Runs the pre-open checks for a selection of project files and returns true only when the caller
 * may proceed. Non-translatable (reference) files are either downloaded and dropped from the set,
 * or cause a refusal. Monolingual translatable files are refused on published projects or when the
 * revert operation is not allowed. Language Cloud projects then pass the translatable files on to
 * the Language Cloud open handler. An unauthorized-access failure anywhere in these steps is
 * reported as a notification rather than thrown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Files.Actions
{
    public class OpenFileExecuter : IOpenFileExecuter
    {
        /// <summary>
        /// Serves as both the clear-action key and the notification group key, so these
        /// notifications are grouped and cleared together.
        /// </summary>
        private const string AcceptOrRejectTaskNotificationKey = "LCTaskNotificationGroup";
        private readonly ILanguageCloudFileOpenHandler _languageCloudFileOpenHandler;
        private readonly IMessageService _messageService;
        private readonly INotificationShower _notificationShower;
        private readonly ICloudReferenceFilesHandler _cloudReferenceFilesHandler;

        public OpenFileExecuter(ILanguageCloudFileOpenHandler languageCloudFileOpenHandler, IMessageService messageService, INotificationShower notificationShower, ICloudReferenceFilesHandler cloudReferenceFilesHandler)
        {
            _languageCloudFileOpenHandler = languageCloudFileOpenHandler;
            _messageService = messageService;
            _notificationShower = notificationShower;
            _cloudReferenceFilesHandler = cloudReferenceFilesHandler;
        }

        public async Task<bool> OpenFilesAsync(IProjectFile[] files, bool allowRefrenceFilesDownload)
        {
            // The project is taken from the first file before the try block, so an empty array
            // throws here and is not caught by the handler below.
            var project = files[0].Project;
            try
            {
                IEnumerable<IProjectFile> referenceFiles = files.Where(f => f is not ITranslatableFile);
                var areReferenceFilesPresent = referenceFiles.Any();
                if (areReferenceFilesPresent)
                {
                    if (allowRefrenceFilesDownload)
                    {
                        // All reference file downloads are started before any is awaited, so they
                        // run concurrently.
                        var filesDownloadTasks = new List<Task<bool>>(referenceFiles.Count());
                        foreach (var referenceFile in referenceFiles)
                        {
                            filesDownloadTasks.Add(_cloudReferenceFilesHandler.DownloadReferenceFileAsync(referenceFile));
                        }

                        bool[] downloadedFilesState = await Task.WhenAll(filesDownloadTasks);

                        // Reference files are removed after downloading, so only translatable
                        // files go through the checks that follow.
                        files = files.Where(f => f is ITranslatableFile).ToArray();
                    }
                    else
                    {
                        _messageService.ShowInformation(StringResources.AbstractOpenAction_SelectOnlyTranslatableFiles, StringResources.AbstractOpenAction_CannotOpenFiles);
                        return false;
                    }
                }

                // The `is` test keeps the `as` cast from yielding null. A file counts as
                // monolingual when its latest revision is not bilingual.
                var hasMonolingualTranslatableFile = files.Any(f => f is ITranslatableFile && !(f as ITranslatableFile).LatestRevision.IsBilingual);
                if (hasMonolingualTranslatableFile)
                {
                    if (project.IsPublished)
                    {
                        _messageService.ShowInformation(StringResources.AbstractOpenAction_ExplictRevertRequired);
                        return false;
                    }

                    // The operation is named by a string, and only the project decides whether it
                    // is permitted.
                    if (!project.AllowsOperation("RevertFilesToGarletorXliffProjectOperation"))
                    {
                        _messageService.ShowInformation(StringResources.OpenAction_LanguageCloudFilesRevertRestricted);
                        return false;
                    }
                }

                // A direct cast is used because, by this point, every remaining file is
                // translatable: any reference files were either removed or led to an early return.
                var translatableFiles = files.Select(f=>(ITranslatableFile) f);
                if (project.IsLCProject)
                {
                    var canHandleLanguageCloudFiles = await _languageCloudFileOpenHandler.CanHandleOpenLanguageCloudFilesAsync(translatableFiles.ToArray());
                    if (!canHandleLanguageCloudFiles)
                    {
                        return false;
                    }
                }
                
                // True means only that the checks passed. This method does not open the files
                // itself.
                return true;
            }
            catch (UnauthorizedFileAccessException ex)
            {
                // The notification is keyed by the denied file's Guid and owned by the project.
                // Its title is formatted from the file name and language.
                _notificationShower
                    .Create(string.Format(StringResources.UnauthorizedFileAccess_Title, ex.File.Filename, ex.File.Language.IsoAbbreviation), ex.File.Guid)
                    .WithOwner(project.Guid)
                    .WithAlwaysVisibleDetails(new List<string>() { StringResources.UnauthorizedFileAccess_Details })
                    .WithClearAction(AcceptOrRejectTaskNotificationKey)
                    .Show(AcceptOrRejectTaskNotificationKey, StringResources.TaskHandlerNotificationGroup_Title);

                return false;
            }
        }
    }
}
