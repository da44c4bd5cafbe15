/*
 * Closes editor documents tied to the given project files and saves them first. When no files are
 * selected, the first file of the manual task is used instead. Each file gets one
 * CloseAllDocuments call, whose filter matches translatable documents that list that file's local
 * path. A false result stops the loop and returns false. An exception is logged and the method
 * still returns true.
 */
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
    /// <summary>
    /// Close files opened in editor command
    /// </summary>
    public class CloseFilesOpenedInEditorCommand: ICloseFilesOpenedInEditorCommand
	{
		private readonly ILogger _logger;
		private readonly IEditorService _editorService;

		public CloseFilesOpenedInEditorCommand(ILogger<CloseFilesOpenedInEditorCommand> logger,
			IEditorService editorService)
		{
			_logger = logger;
			_editorService = editorService;
		}

		public bool CloseFiles(IProjectFile[] selectedFiles, IManualTask manualTask)
		{
			var projectFiles = new List<IProjectFile>(selectedFiles);
			if (!selectedFiles.Any() && manualTask.Files.Any())
			{
				projectFiles.Add(manualTask.Files.FirstOrDefault()?.ProjectFile);
			}
			try
			{
				foreach (IProjectFile item in projectFiles)
				{
					var force = _editorService.CloseAllDocuments(delegate (IDocument document)
					{
						if (document is ITranslatableDocument translatableDocument)
						{
							if (translatableDocument.Descriptor.FilePaths.Contains(item.LocalFilePath))
							{
								return true;
							}
						}

						return false;
					}, autoSave: true);
					// Files after the one whose close returned false are not processed.
					if (!force)
					{
						return false;
					}
				}
			}
			catch (Exception e)
			{
				_logger.LogError(e, "An error occured");
			}

			return true;
		}
    }
}
