/*
 * Checks in a batch of project files to a project server in a single AddOrUpdateProjectFiles call.
 * Execute validates the four-element argument array and replaces each file with the version that
 * should actually be checked in. It then refreshes confirmation and word-count statistics through
 * automatic tasks before it builds the request. UploadFiles produces two parallel outputs: the
 * ProjectFileInfo list that is sent, and the LanguageFileWithInfo pairs whose local state is
 * updated, followed by a project save, only when the server call succeeds. Validation,
 * substitution and statistics errors surface as exceptions instead of a failed result.
 */
using Newtonsoft.Json.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.ProjectApi.Settings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	internal class UploadFilesOperation : AbstractProjectOperation
	{
		/// <summary>
		/// Operation identifier; IsAllowed compares it to the requested id ignoring case.
		/// </summary>
		private static string Id
		{
			get { return "UploadFilesOperation"; }
		}

		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

		public UploadFilesOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory)
		  : base(specification)
		{
			_commuteClientFactory = commuteClientFactory;
		}

		/// <summary>
		/// Expects args as [0] non-empty IProjectFile[], [1] comment string, [2] optional progress
		/// handler, [3] boxed bool for auto-upload. Returns IsSuccesful false only when the server
		/// call returns false.
		/// </summary>
		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			IProjectFile[] files;
			EventHandler<UploadAndCheckinEventArgs> progressEventHandler;
			bool isAutoUpload;
			string comment;

			files = ValidateArguments(out isAutoUpload, out comment, out progressEventHandler, args);

			// May swap a file for a history entry or for its source file, drops Guid duplicates,
			// and throws for files that are neither added locally nor checked out to the user.
			var actualFiles = SubstituteFilesForCheckin(files);

			UpdateConfirmationStatistics(project, actualFiles);

			// prepare for the web service call
			List<ProjectFileInfo> projectFileInfos;
			List<LanguageFileWithInfo> affectedFiles;
			// projectFileInfos is the payload for the server; affectedFiles remembers which local
			// language file each created info belongs to, so their state can be updated after a
			// successful upload.
			UploadFiles(isAutoUpload, comment, actualFiles, out projectFileInfos, out affectedFiles);

			// make the actual web service call

			var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
			// Progress is scaled to at most 95 percent using long arithmetic before dividing; e.g.
			// 500 of 1000 bytes gives 500*95/1000 = 47.
			bool result = commuteClient.AddOrUpdateProjectFiles(project.Guid, projectFileInfos.ToArray(), (sender, e) =>
			{
				if (progressEventHandler != null)
				{
					var uploadEventArgs = new UploadAndCheckinEventArgs
					{
						Message = e.Filename,
						PercentComplete = (int)(e.BytesTransferred * 95L / e.TotalBytes)
					};
					progressEventHandler(this, uploadEventArgs);
					// Cancellation requested by the caller's handler is passed back to the
					// transfer through e.Cancel.
					if (uploadEventArgs.Cancel)
					{
						e.Cancel = true;
					}
				}
			});

			if (result)
			{
				// update project and language file states
				IList<LanguageFileWithInfo> languageFilesRequiringMarkForChange = affectedFiles.Where(affectedFile => affectedFile.LanguageFileInfo != null).ToList();

				// apply the changes to uploaded correctly sent files - apply state changes
				foreach (var affectedFile in languageFilesRequiringMarkForChange)
				{
					affectedFile.LanguageFile.UpdateAfterCheckin(affectedFile.LanguageFileInfo, null, isAutoUpload);
				}

				// Persists the state changes made by UpdateAfterCheckin.
				project.Save();

				return new SimpleBooleanProjectOperationResult
				{
					IsSuccesful = true,
					Result = affectedFiles.Select(x => x.LanguageFile).ToArray()
				};
			}

			return new SimpleBooleanProjectOperationResult { IsSuccesful = false };
		}

		/// <summary>
		/// Locally added files become one Add entry each. Any other file becomes one
		/// UpdateLanguageFiles entry built from the infos the helper adds to languageFileInfos.
		/// Entries for merged child files are appended by the helpers, so they precede the parent's
		/// entry in the list.
		/// </summary>
		private void UploadFiles(bool isAutoUpload, string comment, List<ILanguageFile> actualFiles, out List<ProjectFileInfo> projectFileInfos, out List<LanguageFileWithInfo> affectedFiles)
		{
			projectFileInfos = new List<ProjectFileInfo>();
			affectedFiles = new List<LanguageFileWithInfo>();

			foreach (var languageFile in actualFiles)
			{
				if (languageFile.LocalFileState == LocalFileState.AddedLocally)
				{
					UploadNewFile(comment, isAutoUpload, languageFile, affectedFiles, projectFileInfos);
				}
				else
				{
					var languageFileInfos = new List<LanguageFileInfo>();
					if (languageFile.IsSource)
					{
						UploadExistingSourceFile(comment, isAutoUpload, languageFile, languageFileInfos, affectedFiles, projectFileInfos);
					}
					else
					{
						UploadExistingTargetFile(comment, isAutoUpload, languageFile, languageFileInfos, affectedFiles, projectFileInfos);
					}

					var projectFileInfo = new ProjectFileInfo
					{
						Action = ProjectFileAction.UpdateLanguageFiles,
						ProjectFileId = languageFile.ProjectFileGuid,
						NewLanguageFileInfo = languageFileInfos.ToArray()
					};
					projectFileInfos.Add(projectFileInfo);
				}
			}
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		/// <summary>
		/// Checks run in order and stop at the first failure. args[1] is cast directly, so null is
		/// accepted but a non-string value throws InvalidCastException. args[2] may be null, and
		/// args[3] must be a boxed bool.
		/// </summary>
		private static IProjectFile[] ValidateArguments(out bool isAutoUpload, out string comment,
		  out EventHandler<UploadAndCheckinEventArgs> progressEventHandler, object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			}

			if (args.Length != 4)
			{
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
			}

			var files = args[0] as IProjectFile[];
			if (files == null)
			{
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			}

			if (files.Length == 0)
			{
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
			}

			comment = (string)args[1];

			if (args[2] != null && !(args[2] is EventHandler<UploadAndCheckinEventArgs>))
			{
				throw new ArgumentException(StringResources.UploadFilesOperationInvalidEventHandlerMessage);
			}

			progressEventHandler = args[2] as EventHandler<UploadAndCheckinEventArgs>;

			if (!(args[3] is bool))
			{
				throw new ArgumentException(StringResources.UploadFilesOperationInvalidBoolMessage);
			}

			isAutoUpload = (bool)args[3];

			return files;
		}

		/// <summary>
		/// Each element is cast to ILanguageFile by the foreach, so a project file that is not a
		/// language file throws InvalidCastException. The result keeps the order in which files are
		/// first seen.
		/// </summary>
		internal static List<ILanguageFile> SubstituteFilesForCheckin(IEnumerable<IProjectFile> files)
		{
			var actualFiles = new List<ILanguageFile>();

			foreach (ILanguageFile file in files)
			{
				UpdateActualFiles(actualFiles, file);
			}

			return actualFiles;
		}

		private static void UpdateActualFiles(List<ILanguageFile> actualFiles, ILanguageFile file)
		{
			var actualFile = file;

			// only valid when a file which has been added locally, or is checked out, is passed in
			// Added locally - HIGHEST priority, i.e. uploading version
			var translatableFile = file as ITranslatableFile;
			if (translatableFile != null)
			{
				// For translatable files, the last history entry that is checked out to the user
				// or added locally wins; when there is none, the passed-in file is kept.
				var updatedFile = translatableFile.MergedFileHistory.LastOrDefault(
					f => f.CheckedOutToMe || f.LocalFileState == LocalFileState.AddedLocally);

				if (updatedFile != null)
				{
					actualFile = updatedFile;
				}
			}

			// A locally added target is replaced by its source, because the source paths
			// (UploadNewFile and UploadExistingSourceFile) collect locally added targets. The
			// source must itself be added locally or checked out to the user.
			if (!actualFile.IsSource && actualFile.LocalFileState == LocalFileState.AddedLocally && actualFile.SourceLanguageFile != null)
			{
				actualFile = actualFile.SourceLanguageFile;

				// double check that the source file isn't added locally
				if ((actualFile.LocalFileState != LocalFileState.AddedLocally) && !actualFile.CheckedOutToMe)
				{
					throw new SourceFileNotCheckedOutException();
				}
			}

			// Deduplicates by Guid; e.g. two new targets of the same source yield a single source
			// entry.
			if (actualFiles.FirstOrDefault(f => f.Guid == actualFile.Guid) == null)
			{
				actualFiles.Add(actualFile);
			}

			// Note, the only other possibility now is that the file is checked out... 
			if ((actualFile.LocalFileState != LocalFileState.AddedLocally) && !actualFile.CheckedOutToMe)
			{
				throw new InvalidOperationException("This method is only valid for locally added files or files that are checked out to you.");
			}
		}

		/// <summary>
		/// Source files are expanded to their target files, and target files stand for themselves.
		/// A TranslationCount task runs for targets whose confirmation statistics are not Complete.
		/// Unless locked segments are excluded, a WordCount task runs for targets whose confirmed
		/// word total differs from the analysed total. The first error-level message from either
		/// task is thrown as a ProjectApiException.
		/// </summary>
		private void UpdateConfirmationStatistics(IProject project, List<ILanguageFile> languageFiles)
		{
			// check for files with incorrect ConfirmationStatistics and update them if necessary
			var filesRequiringConfirmationUpdate = languageFiles.Select(lf => lf as ITranslatableFile)
				.Where(tf => tf != null)
				.SelectMany(tf => tf.IsSource ? tf.TargetLanguageFiles : new[] { tf })
				.Where(tf => tf.ConfirmationStatistics.Status != ValueStatus.Complete)
				.ToArray();

			if (filesRequiringConfirmationUpdate.Length > 0)
			{
				var txnCountTask = project.CreateNewAutomaticTask(
					project.ProjectsProvider.Workflow.GetTaskTemplateById(
						"Garletor.ProjectApi.AutomaticTasks.TranslationCount"),
					filesRequiringConfirmationUpdate);
				new AutomaticTaskExecuter(txnCountTask).Execute();

				ProcessErrors(txnCountTask);
			}

			// check for files with incorrect WordCounts and update them if necessary
			var analysisSettings = project.Settings.GetSettingsGroup<AnalysisTaskSettings>();

			// no need to check WordCounts and update incorrect ones when Exclude Locked Segments is set in the analysis settings
			if (analysisSettings.ExcludeLockedSegments.Value)
			{
				return;
			}

			var filesRequiringWordCountUpdate = languageFiles.Select(lf => lf as ITranslatableFile)
				.Where(tf => tf != null)
				.SelectMany(tf => tf.IsSource ? tf.TargetLanguageFiles : new[] { tf })
				.Where(tf => tf.ConfirmationStatistics.Total.Words != tf.AnalysisStatistics.Total.Words)
				.ToArray();

			if (filesRequiringWordCountUpdate.Length > 0)
			{
				var wordCountTask = project.CreateNewAutomaticTask(
					project.ProjectsProvider.Workflow.GetTaskTemplateById(
						"Garletor.ProjectApi.AutomaticTasks.WordCount"),
					filesRequiringWordCountUpdate);
				new AutomaticTaskExecuter(wordCountTask).Execute();

				// Mirrors ProcessErrors: when HasErrors is set but no message has Error level,
				// nothing is thrown.
				if (wordCountTask.Result.HasErrors)
				{
					var msg = wordCountTask.Result.Messages.FirstOrDefault(_ => _.Level == MessageLevel.Error);
					if (msg != null)
					{
						throw new ProjectApiException(msg.Message, msg.Exception);
					}
				}
			}
		}

		/// <summary>
		/// Throws only when the task reports errors and at least one message has Error level; the
		/// first such message supplies the text and the inner exception.
		/// </summary>
		private static void ProcessErrors(IAutomaticTask txnCountTask)
		{
			if (txnCountTask.Result.HasErrors)
			{
				var msg = txnCountTask.Result.Messages.FirstOrDefault(_ => _.Level == MessageLevel.Error);
				if (msg != null)
				{
					throw new ProjectApiException(msg.Message, msg.Exception);
				}
			}
		}

		/// <summary>
		/// Builds one Add entry holding the file's own info and, for a source file, the infos of
		/// its locally added targets. Every info is also recorded in affectedFiles with its file.
		/// </summary>
		private void UploadNewFile(string comment, bool isAutoUpload, ILanguageFile file, List<LanguageFileWithInfo> affectedFiles, List<ProjectFileInfo> projectFileInfos)
		{
			// get [source+target] info
			// but only for locally added target language files
			var languageFileInfos = new List<LanguageFileInfo>();

			LanguageFileInfo languageFileInfo = file.CreateLanguageFileInfoForCheckin(comment, isAutoUpload);
			languageFileInfos.Add(languageFileInfo);
			affectedFiles.Add(new LanguageFileWithInfo(file, languageFileInfo));

			if (file.IsSource)
			{
				foreach (var targetFile in file.TargetLanguageFiles)
				{
					if (targetFile.LocalFileState == LocalFileState.AddedLocally)
					{
						LanguageFileInfo targetLanguageFileInfo = targetFile.CreateLanguageFileInfoForCheckin(comment, isAutoUpload);
						languageFileInfos.Add(targetLanguageFileInfo);
						affectedFiles.Add(new LanguageFileWithInfo(targetFile, targetLanguageFileInfo));
					}
				}
			}

			var projectFileInfo = new ProjectFileInfo
			{
				Action = ProjectFileAction.Add,
				ProjectFileId = file.ProjectFileGuid,
				Name = file.Filename,
				Path = file.FolderInProject,
				Role = file.FileRole.ToServerProjectFileRole(),
				FilterDefinition = file.FileTypeDefinitionId,
				NewLanguageFileInfo = languageFileInfos.ToArray()
			};
			projectFileInfos.Add(projectFileInfo);
		}

		/// <summary>
		/// Fails unless the source file is checked out to the user. Its info and those of its
		/// locally added targets go into the caller's languageFileInfos, which UploadFiles wraps in
		/// the parent's UpdateLanguageFiles entry.
		/// </summary>
		private static void UploadExistingSourceFile(string comment, bool isAutoUpload, ILanguageFile file, List<LanguageFileInfo> languageFileInfos, List<LanguageFileWithInfo> affectedFiles, List<ProjectFileInfo> projectFileInfos)
		{
			if (!file.CheckedOutToMe)
			{
				throw new InvalidOperationException(string.Format(StringResources.UploadAndCheckinFiles_NotCheckedOut, file.FilenameInProject));
			}

			var primaryFileWithInfo = new LanguageFileWithInfo(file, file.CreateLanguageFileInfoForCheckin(comment, isAutoUpload));
			languageFileInfos.Add(primaryFileWithInfo.LanguageFileInfo);
			affectedFiles.Add(primaryFileWithInfo);

			// pick the new target files too
			foreach (var targetFile in file.TargetLanguageFiles)
			{
				if (targetFile.LocalFileState == LocalFileState.AddedLocally)
				{
					LanguageFileInfo targetLanguageFileInfo = targetFile.CreateLanguageFileInfoForCheckin(comment, isAutoUpload);
					languageFileInfos.Add(targetLanguageFileInfo);
					affectedFiles.Add(new LanguageFileWithInfo(targetFile, targetLanguageFileInfo));
				}
			}

			// If this file is merged (multiple source file), do it for its children also
			if (file is IMergedTranslatableFile mergedTranslatableFile)
			{
				// Since the file is merged, go through all its children and create language file info for those ones.
				foreach (var childTranslatableFile in mergedTranslatableFile.ChildFiles)
				{
					// Each child of a merged source gets its own UpdateLanguageFiles entry with
					// the child's info plus those of its locally added targets, appended directly
					// to projectFileInfos.
					var childLanguageFileInfos = new List<LanguageFileInfo>();
					var childProjectFileInfo = new ProjectFileInfo
					{
						Action = ProjectFileAction.UpdateLanguageFiles,
						ProjectFileId = childTranslatableFile.ProjectFileGuid,
					};

					var childSourceFileWithInfo = new LanguageFileWithInfo(childTranslatableFile,
						childTranslatableFile.CreateLanguageFileInfoForCheckin(comment, isAutoUpload));
					childLanguageFileInfos.Add(childSourceFileWithInfo.LanguageFileInfo);
					affectedFiles.Add(childSourceFileWithInfo);

					// Pick target languageFile for the child file too, if found. Otherwise just skip this part.
					var childTargetFiles = childTranslatableFile.TargetLanguageFiles.Where(tf => tf.LocalFileState == LocalFileState.AddedLocally).ToList();
					if (childTargetFiles.Count > 0)
					{
						foreach (var childTargetTranslatableFile in childTargetFiles)
						{
							var childTargetLanguageFileInfo = childTargetTranslatableFile.CreateLanguageFileInfoForCheckin(comment, isAutoUpload);
							childLanguageFileInfos.Add(childTargetLanguageFileInfo);
							affectedFiles.Add(new LanguageFileWithInfo(childTargetTranslatableFile,
								childTargetLanguageFileInfo));
						}
					}
					childProjectFileInfo.NewLanguageFileInfo = childLanguageFileInfos.ToArray();
					projectFileInfos.Add(childProjectFileInfo);
				}
			}
		}

		/// <summary>
		/// Performs no checked-out test; SubstituteFilesForCheckin has already required that the
		/// file be added locally or checked out to the user. Only merged children that are added or
		/// modified locally are sent, each as a single-info UpdateLanguageFiles entry.
		/// </summary>
		private static void UploadExistingTargetFile(string comment, bool isAutoUpload, ILanguageFile file, List<LanguageFileInfo> languageFileInfos, List<LanguageFileWithInfo> affectedFiles, List<ProjectFileInfo> projectFileInfos)
		{
			// Get only modified target file and create new language file info on them.
			var targetFileWithInfo = new LanguageFileWithInfo(file, file.CreateLanguageFileInfoForCheckin(comment, isAutoUpload));
			languageFileInfos.Add(targetFileWithInfo.LanguageFileInfo);
			affectedFiles.Add(targetFileWithInfo);

			// If this is a merged file (multiple source file/multiple target file), get also child files
			if (file is IMergedTranslatableFile mergedTranslatableFile)
			{
				// Go through all child files, and if any of them are modified, get language file info and create project file info 
				foreach (var translatableFile in mergedTranslatableFile.ChildFiles.Where(cf => cf.LocalFileState == LocalFileState.AddedLocally || cf.LocalFileState == LocalFileState.ModifiedLocally))
				{
					var childLanguageFileInfo = translatableFile.CreateLanguageFileInfoForCheckin(comment, isAutoUpload);
					affectedFiles.Add(new LanguageFileWithInfo(translatableFile, childLanguageFileInfo));
					var childProjectFileInfo = new ProjectFileInfo
					{
						Action = ProjectFileAction.UpdateLanguageFiles,
						ProjectFileId = translatableFile.ProjectFileGuid,
						NewLanguageFileInfo = new[] { childLanguageFileInfo },
					};
					projectFileInfos.Add(childProjectFileInfo);
				}
			}
		}

		/// <summary>
		/// Any two instances compare equal whatever factory they hold; the constant hash code is
		/// consistent with that.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is UploadFilesOperation;
		}

		public override int GetHashCode()
		{
			return 33893192;
		}
	}
}
