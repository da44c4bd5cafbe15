/*
 * Prepares the selected editable translatable files and opens them merged in the editor at the
 * Translation workflow stage, the same flow the review and sign-off actions follow. Enabled
 * mirrors the injected condition: OnInit seeds it, then ValueChanged updates it. Execute picks an
 * executer from the first file's project and runs OpenFilesAsync on the thread pool. It then
 * continues on the synchronization context current at the call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

/// <summary>
/// UsedImplicitly tells JetBrains analyzers the class is instantiated without a direct code
/// reference, so it is not reported as unused.
/// </summary>
[UsedImplicitly, ExcludeFromCodeCoverage]
internal class OpenForTranslationAction : AbstractAction
{
	private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
	private readonly ISelectedEditableTranslatableFileCondition _condition;
	private readonly ITranslatableFileOpener _translatableFileOpener;
	private readonly Microsoft.Extensions.Logging.ILogger<OpenForTranslationAction> _logg;

	public OpenForTranslationAction(
		IOpenFileExecuterFactory openFileExecuterProvider,
		ISelectedEditableTranslatableFileCondition condition,
		ITranslatableFileOpener translatableFileOpener,
		ILogger<OpenForTranslationAction> logg)
	{
		_openFileExecuterFactory = openFileExecuterProvider;
		_condition = condition;
		_translatableFileOpener = translatableFileOpener;
		_logg = logg;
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
		var files = _condition.Files;
		// An empty selection makes this index throw before any task starts, so nothing is prepared
		// or logged.
		var project = files[0].Project;
		var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(project);
		Task.Run(async () =>
		        {
			        return await openFileExecuter.OpenFilesAsync(files, false);
		        })
		        .ContinueWith(result => {
			        // A faulted preparation is logged and ends here; a completed false result
			        // skips the editor without logging.
			        if (result.IsFaulted)
			        {
				        _logg.LogError(result.Exception, result.Exception.Message);
				        return;
			        }

			        if (result.Result)
			        {
				        // The files taken before the await are the set that was prepared. Each must
				        // be an ITranslatableFile or the cast throws.
				        var translatableFiles = files.Select(f => (ProjectApi.ITranslatableFile)f).ToList();
				        _translatableFileOpener.OpenTranslatableFilesMerged(translatableFiles, ProjectApi.WorkflowStage.Translation);
			        }
		        }, TaskScheduler.FromCurrentSynchronizationContext());
	}
}
