/*
 * Prepares the selected editable translatable files through a project-specific executer and, on
 * success, opens them together in the editor at the Review workflow stage. Execute takes the
 * selection from the injected condition, which also drives Enabled via ValueChanged. Preparation
 * runs on a thread-pool thread. Its continuation returns to the synchronization context current
 * when Execute ran, so logging and the editor call happen there.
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
internal class OpenForReviewAction: AbstractAction
{
	private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
	private readonly ISelectedEditableTranslatableFileCondition _condition;
	private readonly ITranslatableFileOpener _translatableFileOpener;
	private readonly Microsoft.Extensions.Logging.ILogger<OpenForReviewAction> _logg;

	public OpenForReviewAction(IOpenFileExecuterFactory openFileExecuterProvider, ISelectedEditableTranslatableFileCondition condition, ITranslatableFileOpener translatableFileOpener, ILogger<OpenForReviewAction> logg)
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
		// The project comes from the first file only, so the selection must hold at least one
		// file, and every file goes to the executer for that one project.
		var project = files[0].Project;
		var openFileExecuter = _openFileExecuterFactory.GetOpenFileExecuter(project);
		Task.Run(async () => await openFileExecuter.OpenFilesAsync(files,  false)).ContinueWith(result => {
			// A failed preparation is logged with its AggregateException and nothing opens; a
			// false result also opens nothing.
			if (result.IsFaulted)
			{
				_logg.LogError(result.Exception, result.Exception.Message);
				return;
			}
			if (result.Result)
			{
				// Uses the selection captured before the open, so a later selection change does not
				// affect which files the editor opens. Each item must be an ITranslatableFile or the cast
				// throws.
				var translatableFiles = files.Select(f => (ProjectApi.ITranslatableFile)f).ToList();
				this._translatableFileOpener.OpenTranslatableFilesMerged(translatableFiles, ProjectApi.WorkflowStage.Review);
			}
			
		}, TaskScheduler.FromCurrentSynchronizationContext());
	}
}
