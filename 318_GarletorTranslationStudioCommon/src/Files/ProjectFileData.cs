using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// The files of a project in one language (its source language unless another is set), as the files view and the
	/// new project wizard's files page show them: a tree of folders, from the files' folders in the project and the
	/// folders the user made, under a root named after the project. Files are added to the project in the folder
	/// they are added to, removed with their language files and physical files, and new versions uploaded; each
	/// change is reported through <see cref="FilesChanged"/> or <see cref="FoldersChanged"/>, each file added or
	/// failing through the progress and error events.
	/// </summary>
	public class ProjectFileData : IProjectFileData, IFileData
	{
		private readonly List<Folder> _addedFolders = new List<Folder>();
		private readonly List<string> _madeFolders = new List<string>();
		private Language _language;
		private Folder _root;

		public ProjectFileData(IProject project)
		{
			Project = project;
			_language = project.SourceLanguage;
			Refresh();
		}

		/// <summary>
		/// The project's files in the language given, as the files view's commands make them. The separator, file system
		/// wrappers, logger and telemetry service they pass serve the preparation of files added, which the batch
		/// processing wizard runs (the file job executer), not this data.
		/// </summary>
		public ProjectFileData(IProject project, Language language, IAutomaticTasksSeparator automaticTasksSeparator,
			Garletor.Platform.Interfaces.SystemIO.IFile fileWrapper, Garletor.Platform.Interfaces.SystemIO.IDirectory directoryWrapper,
			Microsoft.Extensions.Logging.ILogger<ProjectFileData> logger, Api.Common.IStudioTelemetryRegistrationService studioTelemetryRegistrationService)
		{
			Project = project;
			_language = language;
			Refresh();
		}

		public event ErrorAddingFileEventHandler ErrorAddingFile;

		public event EventHandler FilesChanged;

		public event EventHandler FoldersChanged;

		public event FolderEventHandler FolderChanged;

		public event GenericCancelableProgressEventHandler Progress;

		public event TaskFailedEventHandler TaskFailed;

		public event WarningAddingFileEventHandler WarningAddingFile;

		/// <summary>
		/// The language whose files the tree holds; setting it builds the tree again.
		/// </summary>
		public Language Language
		{
			get => _language;
			set
			{
				_language = value;
				Refresh();
			}
		}

		public IProject Project { get; }

		/// <summary>
		/// Adds the files to the project in the folder, skipping those <paramref name="existingFiles"/> names. A file
		/// the project refuses is reported through <see cref="ErrorAddingFile"/>, whose handler may cancel the rest.
		/// </summary>
		public ICollection<IProjectFile> AddFiles(ICollection<string> files, Folder folder, ICollection<string> existingFiles)
		{
			var added = AddFilesToFolder(files, folder, existingFiles);
			OnFilesChanged();
			return added;
		}

		public ICollection<IProjectFile> AddFiles(IDictionary<string, Folder> files, ICollection<string> existingFiles)
		{
			var added = new List<IProjectFile>();
			foreach (var group in files.GroupBy(file => file.Value))
			{
				added.AddRange(AddFilesToFolder(group.Select(file => file.Key).ToList(), group.Key, existingFiles));
			}
			OnFilesChanged();
			return added;
		}

		/// <summary>
		/// Adds the folder's files to a folder of its name in <paramref name="targetFolder"/>, and with
		/// <paramref name="recursive"/> those of its subfolders to folders of theirs.
		/// </summary>
		public ICollection<IProjectFile> AddFilesFromFolder(string sourceFolder, Folder targetFolder, bool recursive, ICollection<string> badFiles)
		{
			// A path that is not rooted names a folder New Folder made: in the source language's folder of the project's local
			// data folder, at the target folder's path.
			var path = Path.IsPathRooted(sourceFolder) ? sourceFolder : Path.Combine(Project.LocalDataFolder, Project.SourceLanguage.IsoAbbreviation, (targetFolder ?? _root).FullPath, sourceFolder);
			var added = AddFolderFiles(path, targetFolder ?? _root, recursive, badFiles);
			OnFoldersChanged();
			OnFilesChanged();
			return added;
		}

		public Folder AddFolder(Folder parent, string name)
		{
			var folder = (parent ?? _root).AddSubFolder(name);
			_madeFolders.Add(folder.FullPath);
			_addedFolders.Add(folder);
			FolderChanged?.Invoke(folder);
			OnFoldersChanged();
			return folder;
		}

		public void ClearListOfAddedFoldersHistory()
		{
			_addedFolders.Clear();
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants)
		{
			return folder.GetFiles(allDescendants);
		}

		public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
		{
			return folder.GetFiles(allDescendants, filter);
		}

		public Folder GetFolder(string path)
		{
			return _root.GetFolder(path);
		}

		public List<Folder> GetRootFolders()
		{
			return new List<Folder> { _root };
		}

		/// <summary>
		/// The project merges the files into a file of the name in the folder; the files stay in the project as its
		/// child files, which the tree shows under it and not in their folders.
		/// </summary>
		public IMergedTranslatableFile MergeFiles(ITranslatableFile[] translatableFiles, string mergedFileName, Folder mergedFileFolder)
		{
			var mergedFile = ((Project)Project).MergeFiles(translatableFiles, mergedFileName, (mergedFileFolder ?? _root).FullPath);
			foreach (var file in translatableFiles)
			{
				Folder.RemoveFromFileStructure(_root, file, false, out _);
			}
			Folder.AddToFileStructure(_root, mergedFile, out _);
			OnFilesChanged();
			return mergedFile;
		}

		/// <summary>
		/// As <see cref="AddFiles(ICollection{string}, Folder, ICollection{string})"/>.
		/// </summary>
		public ICollection<IProjectFile> QuickAddFiles(ICollection<string> files, Folder folder, ICollection<string> existingFiles)
		{
			return AddFiles(files, folder, existingFiles);
		}

		/// <summary>
		/// Builds the tree again from the project's files in <see cref="Language"/>, keeping the folders made empty.
		/// </summary>
		public void Refresh()
		{
			_root = Folder.CreateFileStructure(Project.GetProjectFiles(_language), Project.Name);
			foreach (var path in _madeFolders)
			{
				var folder = _root;
				foreach (var name in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
				{
					folder = folder.AddSubFolder(name);
				}
			}
		}

		/// <summary>
		/// Moves the source files to the folder of the new source language: each is added again from the old
		/// language's folder and its old copy removed.
		/// </summary>
		public void RelocateSourceFiles(Language oldLanguage, Language newLanguage)
		{
			foreach (var file in Project.GetProjectFiles(oldLanguage).OfType<LanguageFile>().ToList())
			{
				var path = file.LocalFilePath;
				var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), file.Filename);
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(path, copy);
				file.RemoveFromProject(true);
				Project.AddTranslatableFile(copy, file.FolderInProject);
				Directory.Delete(Path.GetDirectoryName(copy), true);
			}
			_language = newLanguage;
			Refresh();
			OnFilesChanged();
		}

		/// <summary>
		/// Takes the file, in every language, out of the child files of its merged file, back into its folder; a merged
		/// file that would be left with one child is removed, its children standing on their own again.
		/// </summary>
		public void RemoveFileFromMergedFile(ITranslatableFile file)
		{
			var mergedFile = file.MergedFile;
			if (mergedFile == null)
			{
				return;
			}
			if (mergedFile.ChildFiles.Length < 3)
			{
				RemoveMergedFile(mergedFile);
				return;
			}
			foreach (var languageFile in LanguageFilesOf(mergedFile).OfType<IMergedTranslatableFile>())
			{
				languageFile.ChildFiles = languageFile.ChildFiles.Where(child => child.ProjectFileGuid != file.ProjectFileGuid).ToArray();
			}
			Folder.AddToFileStructure(_root, file, out _);
			OnFilesChanged();
		}

		/// <summary>
		/// Removes the files (with their files in the other languages) from the project and deletes them, a merged file's
		/// children going back into their folders; with <paramref name="removeEmptySubFolders"/>, the folders they leave
		/// empty go too.
		/// </summary>
		public void RemoveFiles(ICollection<IProjectFile> files, bool removeEmptySubFolders)
		{
			foreach (var file in files.ToList())
			{
				foreach (var child in (file as IMergedTranslatableFile)?.ChildFiles ?? new ITranslatableFile[0])
				{
					Folder.AddToFileStructure(_root, child, out _);
				}
				foreach (var languageFile in LanguageFilesOf(file))
				{
					languageFile.RemoveFromProject(true);
				}
				Folder.RemoveFromFileStructure(_root, file, removeEmptySubFolders, out _);
			}
			if (removeEmptySubFolders)
			{
				_madeFolders.RemoveAll(path => _root.GetFolder(path) == null);
			}
			OnFilesChanged();
		}

		/// <summary>
		/// Removes the folder's files from the project and the folder from the tree.
		/// </summary>
		public void RemoveFolder(Folder folder)
		{
			RemoveFiles(folder.GetFiles(true), false);
			_madeFolders.RemoveAll(path => path.StartsWith(folder.FullPath, StringComparison.OrdinalIgnoreCase));
			folder.Parent?.RemoveSubFolder(folder);
			OnFoldersChanged();
		}

		public void RemoveMergedFile(IMergedTranslatableFile mergedFile)
		{
			RemoveFiles(new IProjectFile[] { mergedFile }, false);
		}

		public void RemoveMergedFiles(IEnumerable<IMergedTranslatableFile> mergedFiles)
		{
			RemoveFiles(mergedFiles.Cast<IProjectFile>().ToList(), false);
		}

		/// <summary>
		/// Takes back what preparing the project made: the files of the target languages.
		/// </summary>
		public void RevertPrepare()
		{
			foreach (var file in Project.GetAllProjectFiles().OfType<LanguageFile>().Where(file => !file.IsSource).ToList())
			{
				file.RemoveFromProject(true);
			}
			OnFilesChanged();
		}

		/// <summary>
		/// Makes <paramref name="file"/> the new version of the project's file of that name in the folder (of the
		/// selected file, when it is one); a file the project doesn't have yet is added.
		/// </summary>
		public ICollection<IProjectFile> UpdateFile(string file, Folder folder, ICollection<string> existingFiles, ITranslatableFile selectedTranslatableFile)
		{
			var existing = selectedTranslatableFile as ILanguageFile
				?? folder.GetFiles().OfType<ILanguageFile>().FirstOrDefault(f => string.Equals(f.Filename, Path.GetFileName(file), StringComparison.OrdinalIgnoreCase));
			if (existing == null)
			{
				return AddFiles(new[] { file }, folder, existingFiles);
			}
			existing.UploadNewVersion(file, string.Empty);
			OnFilesChanged();
			return new List<IProjectFile> { existing };
		}

		private List<IProjectFile> AddFilesToFolder(ICollection<string> files, Folder folder, ICollection<string> existingFiles)
		{
			folder = folder ?? _root;
			var added = new List<IProjectFile>();
			var index = 0;
			foreach (var file in files)
			{
				var cancel = false;
				Progress?.Invoke(Path.GetFileName(file), 100 * index++ / Math.Max(files.Count, 1), ref cancel);
				if (cancel)
				{
					break;
				}
				if (existingFiles != null && existingFiles.Contains(file, StringComparer.OrdinalIgnoreCase)
					|| folder.GetFiles().Any(f => string.Equals(f.Filename, Path.GetFileName(file), StringComparison.OrdinalIgnoreCase)))
				{
					WarningAddingFile?.Invoke(file);
					continue;
				}
				try
				{
					var projectFile = Project.AddTranslatableFile(file, folder.FullPath);
					Folder.AddToFileStructure(_root, projectFile, out _);
					added.Add(projectFile);
				}
				catch (Exception e) when (e is ProjectApiException || e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
				{
					existingFiles?.Add(file);
					ErrorAddingFile?.Invoke(file, e, ref cancel);
					if (cancel)
					{
						break;
					}
				}
			}
			return added;
		}

		private List<IProjectFile> AddFolderFiles(string sourceFolder, Folder targetFolder, bool recursive, ICollection<string> badFiles)
		{
			var folder = AddFolder(targetFolder, new DirectoryInfo(sourceFolder).Name);
			var added = AddFilesToFolder(Directory.GetFiles(sourceFolder), folder, badFiles);
			if (recursive)
			{
				foreach (var subfolder in Directory.GetDirectories(sourceFolder))
				{
					added.AddRange(AddFolderFiles(subfolder, folder, true, badFiles));
				}
			}
			return added;
		}

		/// <summary>
		/// The language files the project keeps for the file in every language.
		/// </summary>
		private IEnumerable<LanguageFile> LanguageFilesOf(IProjectFile file)
		{
			return Project.GetAllProjectFiles().OfType<LanguageFile>().Where(f => f.ProjectFileGuid == ((ILanguageFile)file).ProjectFileGuid).ToList();
		}

		private void OnFilesChanged()
		{
			FilesChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnFoldersChanged()
		{
			FoldersChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
