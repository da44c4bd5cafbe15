/*
 * Gives open actions a map from each selected file's Guid string to a task that reports whether
 * the file is available locally. Cloud projects start one reference-file download per file, and
 * other projects get tasks that have already finished with true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	public abstract class AbstractExternalFileOpenAction : AbstractAction
	{
		private readonly ICloudReferenceFilesHandler _cloudFileDownloader;

		protected AbstractExternalFileOpenAction(ILogger logger, ICloudReferenceFilesHandler cloudFileDownloader)
		{
			Log = logger;
			_cloudFileDownloader = cloudFileDownloader;
		}

		protected ILogger Log { get; set; }

		protected Dictionary<string, Task<bool>> DownloadSelectedFiles(IProjectFile[] files)
		{
			var dictionary = new Dictionary<string, Task<bool>>();
			// An empty selection returns an empty map before the first file is read.
			if (!files.Any())
			{
				return dictionary;
			}
			// Only the first file's project is checked, so every file in the selection is handled
			// according to that project's kind.
			var project = files.First().Project;
			if (project.IsLCProject)
			{
				DowloadFilesForCloud(files, dictionary);
			}
			else
			{
				DownloadFiles(files, dictionary);
			}

			Task.WhenAll(dictionary.Values);
			return dictionary;
		}

    private void DowloadFilesForCloud(IProjectFile[] files, Dictionary<string, Task<bool>> dictionary)
    {
      for (int i = 0; i < files.Length; i++)
      {
        // Each download is started here and stored without being awaited. A repeated Guid would
        // make Add throw.
        dictionary.Add(files[i].Guid.ToString(), _cloudFileDownloader.DownloadReferenceFileAsync(files[i]));
      }
    }

    private void DownloadFiles(IProjectFile[] files, Dictionary<string, Task<bool>> dictionary)
    {
      for (int i = 0; i < files.Length; i++)
      {
        // files are already present in the correct file path
        dictionary.Add(files[i].Guid.ToString(), Task.FromResult(true));
      }
    }
  
	}
}
