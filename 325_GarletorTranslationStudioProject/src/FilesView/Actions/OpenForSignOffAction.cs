/*
 * Follows the same prepare-then-open flow as the review action, but the editor receives the files
 * at the SignOff workflow stage. The selected editable translatable files are prepared off the
 * calling thread by an executer chosen for the first file's project. The continuation runs on the
 * synchronization context captured when Execute starts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

[ExcludeFromCodeCoverage]
internal class OpenForSignOffAction: AbstractAction
{
	private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
	private readonly ISelectedEditableTranslatableFileCondition _condition;
	private readonly ITranslatableFileOpener _translatableFileOpener;
	private readonly Microsoft.Extensions.Logging.ILogger<OpenForSignOffAction> _logg;

	public OpenForSignOffAction(IOpenFileExecuterFactory openFileExecuterProvider, ISelectedEditableTranslatableFileCondition condition, ITranslatableFileOpener translatableFileOpener, ILogger<OpenForSignOffAction> logg)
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

	private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
		=> Enabled = _condition.Value;
	
	public override void Execute()
	{
		var files = _condition.Files;
		// Indexing position zero throws on an empty selection, and only this file's project picks
		// the executer used for all files.
		var project = files[0].Project;
		var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(project);
		Task.Run(async () =>
		        {
			        return await openFileExecuter.OpenFilesAsync(files, false);
		        })
		    .ContinueWith(result => {
			    // On failure the error is logged and the editor stays closed; the wrapped
			    // exception's message doubles as the log message.
			    if (result.IsFaulted)
			    {
				    _logg.LogError(result.Exception, result.Exception.Message);
				    return;
			    }

			    // A false result from the executer means no editor opens and nothing is logged.
			    if (result.Result)
			    {
				    // The selection was taken before the await, so the editor gets the files prepared.
				    var translatableFiles = files.Select(f => (ProjectApi.ITranslatableFile)f).ToList();
				    _translatableFileOpener.OpenTranslatableFilesMerged(translatableFiles, ProjectApi.WorkflowStage.SignOff);
			    }
		    }, TaskScheduler.FromCurrentSynchronizationContext());
	}
}
