/*
 * Builds the batch-task menu entries for a project. Complex templates come first in workflow
 * order, then simple templates sorted by name, then a custom-task entry. A banned or disallowed
 * template keeps its entry, but its command is replaced by a `DisabledBatchTaskCommand`. Each
 * enabled entry gets a new `RunBatchTaskCommand` sharing this provider's services, and that
 * command subscribes to selection events itself. The same list instance is cleared and refilled on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Properties;
using MideLix.ProjectManagement.UI.Commands;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class BatchTasksCommmandsProvider
	{
		/// <summary>
		/// Banned task Ids are read once at construction and compared against template Ids.
		/// </summary>
		private readonly List<string> _bannedTasks;
		private readonly IEditorService _editorService;
		private readonly IMessageService _messagesService;
		private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
		private readonly IBatchProcessingWizardFactory _batchProcessingWizardFactory;
		private readonly IStudio _studio;
		/// <summary>
		/// Returned by `GetCommandsModels`, so a list obtained earlier is emptied and refilled by
		/// the next call.
		/// </summary>
		private readonly List<MenuControlCommandModel> _menuControlCommandModels;
		private readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// Holds all translatable files of the project from `SetTranslatableFiles`, not a user
		/// selection. The template getters only test it for emptiness.
		/// </summary>
		private List<ITranslatableFile> _selectedFiles;

		private IProject _project;

		
		public BatchTasksCommmandsProvider(IEventAggregator eventAggregator, IEditorService editorService, IMessageService messagesService, IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder, IBatchProcessingWizardFactory batchProcessingWizardFactory, IStudio studio)
		{
            _eventAggregator = eventAggregator;
            _bannedTasks = LicenseUtils.GetBannedBatchTasks();
			_editorService = editorService;
			_messagesService = messagesService;
			_batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
			_batchProcessingWizardFactory = batchProcessingWizardFactory;
			_studio = studio;
			_menuControlCommandModels = new List<MenuControlCommandModel>();
		}

		public List<MenuControlCommandModel> GetCommandsModels(IProject project)
		{
			_menuControlCommandModels.Clear();
		    // `project` must be non-null, since `SetTranslatableFiles` reads its languages
		    // directly.
		    _project = project;

			SetTranslatableFiles();

			foreach (var template in GetComplexTaskTemplates())
			{
				var command = CreateComplexTaskAction(template);
                // The command is created first and then swapped for a disabled one when the
                // template is banned or not allowed here.
                if (_bannedTasks.Contains(template.Id) || !IsAllowedInCurrentContext(template))
                {
                    command = new DisabledBatchTaskCommand();
                }

			    _menuControlCommandModels.Add(CreateModel(command, template.Name));
            }

            var simpleTemplates = GetSimpleTaskTemplates();

            foreach (var template in simpleTemplates)
            {
                // A banned simple template still gets a disabled entry, and the allowed check is
                // skipped.
                if (_bannedTasks.Contains(template.Id))
                {
                    _menuControlCommandModels.Add(CreateModel(new DisabledBatchTaskCommand(), template.Name));
                    continue;
                }

			    if (IsAllowedInCurrentContext(template))
			    {
			        _menuControlCommandModels.Add(CreateModel(CreateSimpleTaskCommand(template), template.Name));
                }
                else
                {
                    _menuControlCommandModels.Add(CreateModel(new DisabledBatchTaskCommand(), template.Name));
                }
			}

			AddCustomTaskCommand();
			
			return _menuControlCommandModels;
		}
		
		protected List<IComplexTaskTemplate> GetComplexTaskTemplates()
		{
			var selectedFiles = _selectedFiles;
			
			// Complex templates are additionally withheld for LC projects; simple templates have
			// no such rule.
			if (_project == null ||
				_project.Status != ProjectStatus.Active ||
				_project.IsLCProject || 
				selectedFiles == null || selectedFiles.Count == 0)
			{
				return new List<IComplexTaskTemplate>();
			}

		    var templates = new List<IComplexTaskTemplate>();

            foreach (var complexTaskTemplate in _project.ProjectsProvider.Workflow.ComplexTaskTemplates)
            {
                templates.Add(complexTaskTemplate);
            }
            return templates;
        }

        protected List<ITaskTemplate> GetSimpleTaskTemplates()
        {
			var selectedFiles = _selectedFiles;
			if (_project == null ||
				_project.Status != ProjectStatus.Active ||
				selectedFiles == null || selectedFiles.Count == 0)
			{
				return new List<ITaskTemplate>();
			}

		    var templates = new List<ITaskTemplate>();

            foreach (var complexTaskTemplate in _project.ProjectsProvider.Workflow.AutomaticTaskTemplates)
            {
                templates.Add(complexTaskTemplate);
            }

			// Simple templates are ordered by name, while complex ones keep workflow order.
			return templates.OrderBy(template => template.Name).ToList();
		}

		protected ICommand CreateSimpleTaskCommand(ITaskTemplate template) 
        {
			return CreateFileTaskCommand(template);
		}

        protected ICommand CreateComplexTaskAction(IComplexTaskTemplate template) 
        {
			return CreateFileTaskCommand(template);
		}

		/// <summary>
		/// Adds the custom task command to the returned commands
		/// </summary>
		protected void AddCustomTaskCommand()
		{
			// The custom entry needs the same active project and non-empty file set as the
			// template lists.
			if (_project != null && _project.Status == ProjectStatus.Active && _selectedFiles != null && _selectedFiles.Count > 0)
			{
				var customTaskCommand = CreateFileTaskCommand();
				
				_menuControlCommandModels.Add(CreateModel(customTaskCommand, StringResources.BatchTask_Custom));
			}
		}

        /// <summary>
        /// A null template creates the custom-sequence command.
        /// </summary>
        protected RunBatchTaskCommand CreateFileTaskCommand(ITaskTemplate template = null)
        {
            return new RunBatchTaskCommand(_eventAggregator, _editorService, template,
                _messagesService, _batchProcessingWizardDataBuilder, _batchProcessingWizardFactory, _studio);
        }

		protected bool IsAllowedInCurrentContext(ITaskTemplate taskTemplate)
		{
		    var id = taskTemplate.Id;
		    // Translate-and-analysis also requires its own project condition on top of the general
		    // availability check.
		    if (id == "Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalysis")
			{
                return new BatchTaskTranslateAndAnalyzeCondition(_project).IsAllowed() && BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate); 
            }

            return BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate);
        }

        /// <summary>
        /// Every entry is marked as applying to files.
        /// </summary>
        private MenuControlCommandModel CreateModel(ICommand command, string name)
        {
            return new MenuControlCommandModel()
            {
                CommandName = name,
                Command = command,
                IsFor = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Files
            };
        }

        /// <summary>
        /// Adds a disabled placeholder entry labelled with the "no tasks available" text.
        /// </summary>
        private void AddNoTasksAction()
        {
	        _menuControlCommandModels.Add(CreateModel(new DisabledBatchTaskCommand(), Garletor.TranslationStudio.Common.StringResources.AbstractBatchProcessingMenu_NoTasksAvailable));
        }

        private void SetTranslatableFiles()
        {
	        var selectedFiles = new List<ITranslatableFile>();
	        // Source-language files come first, then each target language's files. A project with
	        // two target languages makes three lookups.
	        selectedFiles.AddRange(_project.GetTranslatableFiles(_project.SourceLanguage));
	        foreach (var targetLanguage in _project.TargetLanguages)
	        {
		        selectedFiles.AddRange(_project.GetTranslatableFiles(targetLanguage));
	        }
	        _selectedFiles = selectedFiles;
        }
	}
}
