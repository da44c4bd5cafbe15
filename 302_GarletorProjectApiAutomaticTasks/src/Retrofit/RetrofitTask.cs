/*
 * Retrofits each translated bilingual file of the task with the edits made in a reviewed target
 * file. ProcessFile finds the file's mapping to a review file, points the task at the latest
 * bilingual revision, and can make a numbered backup before calling RetrofitFile. RetrofitFile
 * picks and clears a .sdlretrofit path and reverse-aligns the bilingual file against the review
 * file into that path. Unless the settings pause for review, it then updates the bilingual file
 * from the aligned output. Progress is reported at 1, 5 and 10, rises to 60 during alignment, and
 * then rises to 100 during the update.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Threading;
using Garletor.ProjectApi.AutomaticTasks.Retrofit;
using Garletor.ProjectApi.AutomaticTasks.Tasks;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using MessageLevel = Garletor.ProjectApi.MessageLevel;

namespace Garletor.ProjectApi.AutomaticTasks.Retrofit
{    
    /// <summary>
    /// Class implementing the Retrofit automatic task.
    /// </summary>
    public class RetrofitTask : AbstractFileLevelAutomaticTaskImplementation
    {
        /// <summary>
        /// Used to block on the asynchronous reverse alignment from inside the synchronous
        /// ProcessFile call.
        /// </summary>
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        public RetrofitTask(IJoinableTaskFactory joinableTaskFactory) : base(true)
        {
            _joinableTaskFactory = joinableTaskFactory;
        }

        #region Override from AbstractFileLevelAutomaticTaskImplementation
        protected override void ProcessFile(IExecutingTaskFile taskFile)
        {
            var settings = taskFile.TranslatableFile.Settings.GetSettingsGroup<RetrofitSettings>();

            // Looks for the mapping whose Guid matches this translatable file. If there is no
            // match, a warning is reported and the file is left untouched.
            var setting = settings.RetrofitFileMappingItems.Value.Find(x => x.Guid.Equals(taskFile.TranslatableFile.Guid));
            if (setting == null)
            {
                taskFile.ReportMessage(StringResources.RetrofitTask_Name,
                string.Format(StringResources.RetrofitTask_NoMapping, taskFile.TranslatableFile.LocalFilePath), MessageLevel.Warning);
                return;
            }

            SetFileProgress(taskFile, 1);

            // After generate target translations the file's latest version is the generated native file: the file
            // retrofitted is a copy of its latest bilingual version beside it, which then becomes its new version.
            var bilingual = taskFile.LanguageFile.Revisions.LastOrDefault(revision => revision.IsBilingual);
            if (bilingual != null && !taskFile.LanguageFile.LatestRevision.IsBilingual)
            {
                // LocalFilePath is reassigned before the copy is made, so the alignment and update
                // below work on the copy and not on the native file.
                taskFile.LocalFilePath = Path.Combine(Path.GetDirectoryName(taskFile.LocalFilePath), bilingual.Filename);
                File.Copy(bilingual.LocalFilePath, taskFile.LocalFilePath, true);
            }

            // The backup is taken before any alignment or update changes the file.
            if (settings.Backup.Value)
            {
                CreateFileBackup(taskFile.TranslatableFile);
            }
            SetFileProgress(taskFile, 5);
            
            RetrofitFile(taskFile, setting.ReviewFileFullPath, settings);

            SetFileProgress(taskFile, 100);
        }

        private void RetrofitFile(IExecutingTaskFile taskFile, string reviewTargetFile, RetrofitSettings settings)
        {
            var project = taskFile.ProjectFile.Project;
            CultureInfo sourceLanguage = project.SourceLanguage.CultureInfo;
            CultureInfo targetLanguage = taskFile.LanguageFile.Language.CultureInfo;

            string retrofitFilePath;
            // In-place projects keep the retrofit file next to the working file. ChangeExtension
            // replaces only the last extension, so a\b.docx.sdlxliff becomes a\b.docx.sdlretrofit.
            if (taskFile.ProjectFile.Project.IsInPlace)
            {
                retrofitFilePath = Path.ChangeExtension(taskFile.LocalFilePath, ".sdlretrofit");
                settings.RetrofitPath.Value = retrofitFilePath;
            }
            else
            {
                string localDataFolder = taskFile.ProjectFile.Project.LocalDataFolder;
                // A file inside the local data folder gets a mirrored path under a Retrofit
                // subfolder. With folder C:\P and file C:\P\de-DE\a.sdlxliff, the result is
                // C:\P\Retrofit\de-DE\a.sdlretrofit.
                if (taskFile.LocalFilePath.StartsWith(localDataFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    string subFilePath = taskFile.LocalFilePath.Substring(localDataFolder.Length);
                    // If the leading separator were left in place, Path.Combine would treat the
                    // sub path as rooted and drop the Retrofit folder.
                    if (subFilePath.StartsWith("\\") || subFilePath.StartsWith("/"))
                    {
                        subFilePath = subFilePath.Substring(1);
                    }
                    string retroFitFolder = Path.Combine(localDataFolder, "Retrofit");
                    retrofitFilePath = Path.Combine(retroFitFolder, subFilePath);
                    string retrofitDirectory = Path.GetDirectoryName(retrofitFilePath);
                    retrofitFilePath = Path.ChangeExtension(retrofitFilePath, ".sdlretrofit");
                    if (!Directory.Exists(retrofitDirectory))
                    {
                        Directory.CreateDirectory(retrofitDirectory);
                    }
                    settings.RetrofitPath.Value = retrofitFilePath;
                }
                else
                {
                    // A file outside the local data folder gets its retrofit file beside it.
                    retrofitFilePath = Path.ChangeExtension(taskFile.LocalFilePath, ".sdlretrofit");
                    settings.RetrofitPath.Value = retrofitFilePath;
                }
            }
            
            // A retrofit file left over from an earlier run is deleted before alignment writes a
            // new one.
            if (File.Exists(retrofitFilePath))
            {
                File.Delete(retrofitFilePath);
            }

            SetFileProgress(taskFile, 10);

			//reverse alignment phase progress.
			EventHandler<ReverseAlignmentProgressEventArgs> reverseAlignmentProgress = (progressSender, args) =>
			{
				// The reverse alignment phase progress takes part from 10% to 60%
				SetFileProgress(taskFile, 10 + args.Progress / 2);
			};

			//filter the messages, because not wanted to show multi icon messages.
			var filterManager = project.FileTypeConfiguration.FilterManager;
			// This is a lazy query, so the project's file type definition IDs are enumerated again
			// each time the reporter below checks a message.
			IEnumerable<string> fileTypeDefinitionIds = filterManager.FileTypeDefinitions.Select(x => x.FileTypeInformation.FileTypeDefinitionId.Id);

			EventHandler<MessageEventArgs> reverseAlignmentMessageReporter = (messageSender, args) =>
			{
				// Messages that come from one of the project's file type definitions are dropped;
				// all other messages are reported with converted levels.
				if (fileTypeDefinitionIds.Contains(args.Origin)) return;

				MessageLevel messageLevel = ConvertToMessageLevel(args.Level);
				taskFile.ReportMessage(StringResources.RetrofitTask_Name, args.Message, messageLevel);
			};

			//Perform reverse alignment
			AlignmentService service = new AlignmentService(filterManager, LanguageRegistryApi.Instance.CultureMetadataManager);

			// The alignment pairs the project's source language with this language file's target
			// language and uses the minimum quality set in the settings.
			ReverseAlignmentSettings alignmentSettings = new ReverseAlignmentSettings(sourceLanguage, targetLanguage);
			alignmentSettings.MinimumAlignmentQuality = settings.MinumReverseAlignmentQuality.Value;
			alignmentSettings.ProjectId = taskFile.ProjectFile.Project.Guid.ToString();

			var taskCache = taskFile.Task.ObjectsCache;
			// If the file has no language resources, the null-conditional passes a null accessor
			// to both the alignment and the update.
			var languageResource = taskCache.GetLanguageResources(taskFile.TranslatableFile)?.ResourceDataAccessor;
			alignmentSettings.ResourceDataAccessor = languageResource;

			// Run blocks until ReverseAlignAsync finishes, so the update further down always reads
			// a completed retrofit file.
			_joinableTaskFactory.Run(() => service.ReverseAlignAsync(taskFile.LocalFilePath, reviewTargetFile, retrofitFilePath,
				AlignmentFileFormat.Retrofit, alignmentSettings, null, reverseAlignmentProgress, reverseAlignmentMessageReporter));

			// Marks the end of the alignment phase, whatever value the last alignment callback
			// reported. For example, alignment progress 35 reports 10 + 35/2 = 27 in integer
			// arithmetic.
			SetFileProgress(taskFile, 60);

			//if pause to review reverse alignment output then don't update task
			if (!settings.PauseToReviewReverseAlignment.Value)
			{
				// Update phase progress takes part from 60% to 100%.
				// Because of the internal logic, if nothing was changed, then no output .sdlxliff file is created and no progress events raised.
				// So ensure the final progress event can be raised.
				EventHandler<GarletorAlignPackageProgressEventArgs<UpdateSdlxliffPhase>> updateProgress = (progressSender, args) =>
				{
					// For example, update progress 55 reports 60 + (int)22.0 = 82.
					SetFileProgress(taskFile, 60 + (int) (args.Progress*0.4));
				};

				EventHandler<MessageEventArgs> updateMessageReporter = (messageSender, args) =>
				{
					MessageLevel messageLevel = ConvertToMessageLevel(args.Level);
					taskFile.ReportMessage(StringResources.RetrofitTask_Name, args.Message, messageLevel);
				};
				// Applies the aligned package in retrofitFilePath to the bilingual file at
				// LocalFilePath, using the same language resources as the alignment.
				service.UpdateXliffWithReversedAlignedPackage(taskFile.LocalFilePath, retrofitFilePath, targetLanguage, languageResource, null, updateProgress,
				updateMessageReporter);
			}
        }
		private MessageLevel ConvertToMessageLevel(ErrorLevel level)
		{
			switch (level)
			{
				// Unspecified and any unknown level map to Warning; Note maps to Information.
				default:
				case ErrorLevel.Unspecified:
					return MessageLevel.Warning;
				case ErrorLevel.Error:
					return MessageLevel.Error;
				case ErrorLevel.Note:
					return MessageLevel.Information;
				case ErrorLevel.Warning:
					return MessageLevel.Warning;
			}
		}
        #endregion

        #region --- General Task Helper Methods ---
        /// <summary>
        /// Sets the progress of the current task.
        /// </summary>
        /// <param name="executingTaskFile"></param>
        /// <param name="percentComplete"></param>
        private void SetFileProgress(IExecutingTaskFile executingTaskFile, int percentComplete)
        {
            var args = new TaskProgressEventArgs(percentComplete);
            OnFileProgress(executingTaskFile, args);
        }
        #endregion

        #region --- Post-Processing Task Helper Methods ---
        /// <summary>
        /// Creates a backup of the selected ITranslatableFile.
        /// </summary>
        /// <param name="file">ITranslatableFile to backup</param>
        private void CreateFileBackup(ITranslatableFile file)
        {
            // In-place projects write the backup next to the file itself. Other projects use
            // LocalDataFolder\BackupByRetrofit\language\project folder\current file name.
            if (file.Project.IsInPlace)
            {
                CreateFileBackup(file.LocalFilePath, file.LocalFilePath);
            }
            else
            {
                string target = Path.Combine(
                    new[]
                        {
                            file.Project.LocalDataFolder, "BackupByRetrofit", file.Language.IsoAbbreviation, file.FolderInProject,
                            file.CurrentFilename
                        });
                CreateFileBackup(file.LocalFilePath, target);
            }
        }

        private void CreateFileBackup(string path, string target)
        {
            string directoryName = Path.GetDirectoryName(target);
            // If the target has no directory part, folder creation is skipped.
            if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // Backups get names such as name.backup001 and name.backup002, so earlier backups are
            // kept.
            string filePath = this.CreateFileBackupName(target + ".backup");
            File.Copy(path, filePath, true);
        }

        private string CreateFileBackupName(string baseName)
        {
            int nameNumber = 1;
            string fileName;
            do
            {
                // Numbers are tried from 001 upward until a free name is found. Once backup200
                // exists the loop stops, returns that name, and the copy overwrites that file.
                fileName = string.Format("{0}{1:000}", baseName, nameNumber++);
            } while (File.Exists(fileName) && nameNumber <= 200);

            return fileName;
        }
        #endregion
    }
}
