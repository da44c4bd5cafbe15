using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
	/// <summary>
	/// Gives project files a new role. A file made translatable gets the file type of the project's file type
	/// configuration whose sniffer takes it; a file no type takes stays as it was and is listed in
	/// <see cref="TranslatableFilesWithNoFileType"/>. The projects are saved at the end.
	/// </summary>
	public class ChangeFileTypeJobRequest : AbstractJobRequest
	{
		private readonly IList<IProjectFile> _files;
		private readonly FileRole _newRole;

		public ChangeFileTypeJobRequest(IList<IProjectFile> files, FileRole newRole)
			: base(StringResources.ChangeFileTypeJobRequest_Name, true)
		{
			_files = files;
			_newRole = newRole;
		}

		/// <summary>
		/// The files that were to become translatable and that no file type takes.
		/// </summary>
		public List<IProjectFile> TranslatableFilesWithNoFileType { get; } = new List<IProjectFile>();

		public override void Execute(IJobExecutionContext context)
		{
			for (var i = 0; i < _files.Count && !context.CancelRequested; i++)
			{
				var file = _files[i];
				context.ReportProgress(100 * i / _files.Count, file.Filename);
				if (_newRole == FileRole.Translatable)
				{
					MakeTranslatable(file);
				}
				else
				{
					file.FileRole = _newRole;
				}
			}

			foreach (var project in _files.Select(file => file.Project).Distinct())
			{
				project.Save();
			}
			context.ReportProgress(100);
		}

		private void MakeTranslatable(IProjectFile file)
		{
			var fileTypeManager = file.Project.FileTypeConfiguration.FilterManager;
			IFileTypeDefinition definition;
			try
			{
				definition = fileTypeManager.GetBestMatchingFileTypeDefinition(file.LocalFilePath, (sender, e) => { })?.First;
			}
			catch (Exception e) when (e is IOException || e is FileTypeSupportException || e is UnauthorizedAccessException)
			{
				throw new InvalidOperationException(string.Format(StringResources.ChangeFileTypeJobRequest_FailedFailedToScan, file.Filename, e.Message), e);
			}

			if (definition == null)
			{
				TranslatableFilesWithNoFileType.Add(file);
				return;
			}
			try
			{
				file.FilterDefinition = definition;
				file.FileRole = FileRole.Translatable;
			}
			catch (ProjectApiException e)
			{
				throw new InvalidOperationException(string.Format(StringResources.ChangeFileTypeJobRequest_FailedFailedToSwitch, file.Filename, e.Message), e);
			}
		}
	}
}
