/*
 * Opens each selected project file through the process starter once the base class has brought the
 * selection local. The injected condition drives Enabled through ValueChanged. Execute passes the
 * selection through DownloadSelectedFiles and hands each successfully downloaded file's local path
 * to the process starter.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

[RegionDependenciesInitialized]
[ExcludeFromCodeCoverage]
internal class OpenFileWithAction: AbstractExternalFileOpenAction
{
	private readonly IProcessStarter _processStarter;
	private readonly ISelectedFileCondition _condition;

	public OpenFileWithAction(IProcessStarter processStarter, ILogger<OpenFileWithAction> logger, ISelectedFileCondition condition, ICloudReferenceFilesHandler cloudDownloader)
		: base(logger, cloudDownloader)
	{
		_processStarter = processStarter;
		_condition = condition;
	}

	protected override void OnInit()
	{
		_condition.ValueChanged += _condition_ValueChanged;
		Enabled = _condition.Value;
		base.OnInit();
	}

	private void _condition_ValueChanged(ICondition condition)
		=> Enabled = _condition.Value;

	public override void Execute()
	{
		var selectedFiles = _condition.Files;
		// Results are keyed by each file's Guid as a string; a file whose entry reports false is
		// skipped rather than opened.
		var downloadResults = DownloadSelectedFiles(selectedFiles);
		foreach (var projectFile in selectedFiles)
		{
			if (downloadResults[projectFile.Guid.ToString()].Result)
			{
				_processStarter.OpenFile(projectFile.LocalFilePath);
			}
		}
	}
}
