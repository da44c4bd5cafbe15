/*
 * Enables a command while a file selection condition holds and, when run, opens the folder
 * containing the selected project files. OnInit builds the condition from the injected project
 * service and event aggregator, then hooks ValueChanged so Enabled stays in step. OnInit must
 * therefore run before Execute reads the condition's files.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;

[ExcludeFromCodeCoverage]
internal class OpenContainingFolderAction: AbstractAction
{
	private readonly IProjectManagementService _projectManagementService;
	private readonly IEventAggregator _eventAggregator;
	/// <summary>
	/// Not readonly because it is created in OnInit rather than in the constructor, so it is null
	/// until then.
	/// </summary>
	private SelectedFileCondition _condition;

	public OpenContainingFolderAction(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
	{
		_projectManagementService = projectManagementService;
		_eventAggregator = eventAggregator;
	}

	protected override void OnInit()
	{
		_condition = new SelectedFileCondition(_projectManagementService, _eventAggregator);
		_condition.ValueChanged += _condition_ValueChanged;
		// Seeds Enabled from the current value, because the handler only runs on changes after
		// subscribing.
		Enabled = _condition.Value;
		base.OnInit();
	}

	private void _condition_ValueChanged(Desktop.Platform.Extensions.ICondition condition)
		=> Enabled = _condition.Value;
	
	public override void Execute()
	{
		// Reads the selection at run time, not the one seen during OnInit.
		ProjectFileExtensions.OpenContainingFolder(_condition.Files);
	}
}
