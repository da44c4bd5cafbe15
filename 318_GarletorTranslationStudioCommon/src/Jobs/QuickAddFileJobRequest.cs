/*
 * File job that quick-adds its collected paths into the target folder through the project file
 * data, which records failures in BadFiles.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Jobs
{
	public class QuickAddFileJobRequest : AbstractFileJobRequest
	{
		public QuickAddFileJobRequest(IProjectFileData fileData, Folder targetFolder, ICollection<string> paths)
			: base(fileData, targetFolder, paths, StringResources.AddFilesJobRequest_Name)
		{
		}

		protected override void ExecuteFilesOperations()
		{
			// QuickAddFiles is not called at all when Files is empty.
			if (Files.Any())
			{
				FileData.QuickAddFiles(Files, TargetFolder, BadFiles);
			}
		}
	}
}
