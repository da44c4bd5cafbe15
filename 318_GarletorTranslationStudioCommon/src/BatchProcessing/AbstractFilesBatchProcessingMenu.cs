using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// A menu of the batch tasks that run on the files a view has selected. Each time it shows it is filled again: the
	/// task sequences of the project's workflow, its automatic tasks by name, then the custom task, each a
	/// <see cref="FileTaskAction"/> over the files. A task the licence bans or the project does not allow is shown
	/// disabled.
	/// </summary>
	public abstract class AbstractFilesBatchProcessingMenu
	{
		private readonly IMenu _menu;
		private readonly IActionService _actionService;
		private readonly IInternalUIFactory _internalUIFactory;
		protected readonly IWizardBuilder _wizardBuilder;

		protected AbstractFilesBatchProcessingMenu(IMenu menu, IActionService actionService, IStudioWindow studioWindow,
			IMessageService messageService, IEventAggregator eventAggregator, IInternalUIFactory internalUIFactory,
			IEditorService editorService, IProjectManagementService projectManagementService,
			IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilder wizardBuilder,
			IOpenFileExecuterFactory openFileExecuterFactory, IApplicationDispatcher dispatcher, ILoggerFactory loggerFactory)
		{
			_menu = menu;
			_actionService = actionService;
			_internalUIFactory = internalUIFactory;
			_wizardBuilder = wizardBuilder;
			_menu.Showing += Menu_Showing;
		}

		public IMenu Menu => _menu;

		/// <summary>
		/// The project the tasks run in; null when there is none.
		/// </summary>
		protected abstract IProject Project { get; }

		protected abstract ITranslatableFile[] SelectedFiles { get; }

		protected abstract FileTaskAction CreateFileTaskAction(IProject project, ITranslatableFile[] files, ITaskTemplate template);

		/// <summary>
		/// Called as the menu shows, before it is filled.
		/// </summary>
		protected virtual void OnBeforeRefreshMenu()
		{
		}

		private void Menu_Showing(object sender, EventArgs e)
		{
			OnBeforeRefreshMenu();
			RefreshMenu();
		}

		private void RefreshMenu()
		{
			ClearMenu();
			var project = Project;
			var files = SelectedFiles;
			if (project is IProjectConfiguration configuration && files.Length > 0)
			{
				var bannedTasks = LicenseUtils.GetBannedBatchTasks();
				var workflow = configuration.ProjectsProvider.Workflow;
				var templates = workflow.ComplexTaskTemplates.Cast<ITaskTemplate>()
					.Concat(workflow.AutomaticTaskTemplates.Where(template => template.IsLocallyExecutable).OrderBy(template => template.Name));
				foreach (var template in templates)
				{
					var action = CreateFileTaskAction(project, files, template);
					action.Enabled = !bannedTasks.Contains(template.Id) && BatchProcessingAvailabilityCondition.IsAllowed(project, template);
					_menu.Add(action);
				}

				if (LicenseUtils.AllowCustomTaskSequences && BatchProcessingAvailabilityCondition.IsAllowed(project))
				{
					_menu.Add(_internalUIFactory.CreateCommandBarSeparator(((ICommandBar)_menu).Id + "_CustomTaskSeparator"));
					_menu.Add(CreateFileTaskAction(project, files, null));
				}
			}

			_menu.UpdateCommandBar();
		}

		private void ClearMenu()
		{
			while (_menu.Items.Count > 0)
			{
				var item = _menu.Items[0];
				_menu.RemoveAt(0);
				item.Dispose();
				_actionService.UnregisterDynamicAction(item.Id);
			}
		}
	}
}
