/*
 * Adds paths to the project in one job. Paths that exist as files go through FileData.AddFiles in
 * one batch, every other path is passed to AddFilesFromFolder one by one, and all returned project
 * files are gathered in AddedFiles.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Jobs
{
	public class AddFileJobRequest : AbstractFileJobRequest
	{
		public AddFileJobRequest(IProjectFileData fileData, Folder targetFolder, ICollection<string> paths) : base(fileData, targetFolder,paths,StringResources.AddFilesJobRequest_Name)
		{
			AddedFiles = new List<IProjectFile>();
			_folders = new List<string>();
			// Complements the base filter: for paths a.txt (existing), docs (directory) and
			// gone.txt (missing), Files holds a.txt and _folders holds docs and gone.txt.
			foreach (var path in paths)
			{
				var checkFile = new FileInfo(path);
				if (!checkFile.Exists)
				{
					_folders.Add(path);
				}
			}
		}
		public List<IProjectFile> AddedFiles { get; private set; }
		private readonly List<string> _folders;

		protected override void ExecuteFilesOperations()
		{
			// The batch call is skipped when no path existed as a file.
			if (Files.Count > 0)
			{
				AddedFiles.AddRange(FileData.AddFiles(Files, TargetFolder, BadFiles));
			}

			foreach (var folder in _folders)
			{
				AddedFiles.AddRange(FileData.AddFilesFromFolder(folder, TargetFolder, true, BadFiles));
			}

		}
	}
}
