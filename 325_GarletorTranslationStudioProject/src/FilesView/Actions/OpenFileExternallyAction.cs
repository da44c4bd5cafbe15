/*
 * Opens each selected project file in the program the system associates with it, after
 * DownloadSelectedFiles fetches the selection, and stays enabled only while the selected-file
 * condition holds. Execute reads the condition's files once, so the download step and the open
 * loop work on the same array.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Opens the files selected in the program the system associates with them (a cloud project's files downloaded
	/// first); enabled while files are selected.
	/// </summary>
	internal class OpenFileExternallyAction : AbstractExternalFileOpenAction
	{
		private readonly IProcessStarter _processStarter;
		private readonly ISelectedFileCondition _condition;

		public OpenFileExternallyAction(IProcessStarter processStarter, ILogger<OpenFileExternallyAction> logger, ISelectedFileCondition condition, ICloudReferenceFilesHandler cloudDownloader)
			: base(logger, cloudDownloader)
		{
			_processStarter = processStarter;
			_condition = condition;
		}

		protected override void OnInit()
		{
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
			base.OnInit();
		}

		public override void Execute()
		{
			var selectedFiles = _condition.Files;
			var downloadResults = DownloadSelectedFiles(selectedFiles);
			foreach (var projectFile in selectedFiles)
			{
				// Results are keyed by each file's Guid as a string; a file whose result is false
				// is skipped and the rest still open.
				if (downloadResults[projectFile.Guid.ToString()].Result)
				{
					_processStarter.Start(projectFile.LocalFilePath);
				}
			}
		}
	}
}
