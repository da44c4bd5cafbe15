/*
 * Downloads the latest server version of each file in turn as a background job, creating any
 * missing local folders first. Progress is reported across all files as a share of their combined
 * size. A cancel seen in a download callback stops that download and skips the remaining files.
 */
#region usings

using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

#endregion

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	internal class GetLatestVersionJob : AbstractJobRequest
	{
		private readonly IProjectFile[] _files;

		public GetLatestVersionJob(IProjectFile[] files) : base(StringResources.GetLatestVersionAction_Downloading, true)
		{
			_files = files;
		}

		public override void Execute(IJobExecutionContext context)
		{
			try
			{
				// Progress is weighted by size. With files of 100 and 300 bytes, 50 bytes into the
				// second gives 100*(100+50)/400 = 37 percent.
				long totalBytes = _files.Select((f) => f.Size).Sum();

				long bytesSoFar = 0;
				var cancelRequested = false;

				foreach (IProjectFile file in _files)
				{
					cancelRequested = false;

					string dir = Path.GetDirectoryName(file.LocalFilePath);
					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}

					// Each file starts with a zero-percent report so its name shows before any
					// bytes arrive.
					context.ReportProgress(0, GetCurrentFilename(file));

					file.DownloadLatestServerVersion(
						(sender, e) =>
						{
							if (ReportsProgress)
							{
								long totalProgress = 100 * (bytesSoFar + e.BytesTransferred) / totalBytes;

								context.ReportProgress((int) totalProgress, GetCurrentFilename(file));
								if (context.CancelRequested)
								{
									e.Cancel = true;
									cancelRequested = true;
								}
							}
						},
						false);

					// The size is added only after the download returns, so bytesSoFar counts
					// finished files while the callback adds the current file's bytes.
					bytesSoFar += file.Size;

					if (cancelRequested)
					{
						break;
					}
				}
			}
			catch (Exception e)
			{

				GlobalServices.ExceptionHandlingService.HandleException(e);
				throw;
			}
		}

		private static string GetCurrentFilename(IProjectFile pf)
		{
			// Translatable files report CurrentFilename, and any other file falls back to
			// Filename.
			var taf = pf as ITranslatableFile;
			if (taf != null)
			{
				return taf.CurrentFilename;
			}
			return pf.Filename;
		}
	}
}
