/*
 * View model for the template manager: it lists the provider's project templates and backs
 * commands that import local or server templates, edit, remove, set the default and close. The
 * commands all work on SelectedTemplate and SelectedIndex, which the view keeps in step with the
 * list. Editing a server template is a loop: EditTemplate calls itself until canFinish is true.
 * Between rounds it keeps the template's pre-edit name and description in two fields, and it
 * reuses one commute client. SetWindow must be called before CloseCommand runs, because closing
 * writes DialogResult on the stored window.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Input;

using GARLETOR.ApiClientSDK.GS.Exceptions;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Interfaces;
using TranslationMemorySettings = Garletor.ProjectApi.Server.Model.ProjectTemplates.TranslationMemorySettings;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
	public class ManageTemplatesWindowModel : ViewModelBase, IManageTemplatesWindowModel
	{
		private readonly IProjectsProvider _projectsProvider;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IMessageService _messageService;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly IStudioWindow _studioWindow;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IProjectUpgrader _projectUpgrader;
		private readonly IDisplayService _displayService;
		private readonly IOpenServerTemplateWindowModel _openServerTemplateWindowModel;
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
		private readonly IServerConnectionService _serverConnectionService;

		/// <summary>
		/// Pre-edit name and description of the template being edited. They are set only while
		/// empty, so they survive the repeated rounds of EditTemplate, and they are cleared when a
		/// round finishes.
		/// </summary>
		private string _originalName;
		private string _originalDescription;
		private Window _window;

		public ManageTemplatesWindowModel(IProjectManagementService projectManagementService,
			IMessageService messageService,
			IProjectSettingsDialogBuilder projectSettingsDialogBuilder,
			IStudioWindow studioWindow,
			IExceptionHandlingService exceptionHandlingService,
			IProjectUpgrader projectUpgrader,
			IDisplayService displayService,
			IOpenServerTemplateWindowModel openServerTemplateWindowModel,
			IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
			IServerConnectionService serverConnectionService)
		{
			_projectsProvider = projectManagementService.ProjectsProvider;
			_projectManagementService = projectManagementService;
			_messageService = messageService;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_studioWindow = studioWindow;
			_exceptionHandlingService = exceptionHandlingService;
			_projectUpgrader = projectUpgrader;
			_displayService = displayService;
			_openServerTemplateWindowModel = openServerTemplateWindowModel;
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
			_serverConnectionService = serverConnectionService;

			// The collection must exist before LoadTemplates, which adds to it and selects its
			// first item.
			ProjectTemplates = new ObservableCollection<ProjectTemplateModel>();
			LoadTemplates();

			ImportCommand = new DelegateCommand(OnImportCommand);
			EditCommand = new DelegateCommand(OnEditCommand);
			RemoveCommand = new DelegateCommand(OnRemoveCommand);
			DefaultCommand = new DelegateCommand(OnDefaultCommand);
			CloseCommand = new DelegateCommand(OnCloseCommand);
			HelpCommand = new HelpCommand();
			OpenServerTemplateCommand = new DelegateCommand(OnOpenServerTemplateCommand);
		}

		public string Title => StringResources.ManageTemplatesWindow_WindowTitle;
		public string TemplatesTitle => StringResources.ManageTemplatesWindow_ListTitle;
		public string ImportText => StringResources.ManageTemplatesWindow_ImportButton_Caption;
		public string ImportServerText => StringResources.ManageTemplatesWindow_ImportServerTemplateButton_Caption;
		public string EditText => StringResources.ManageTemplatesWindow_EditButton_Caption;
		public string RemoveText => StringResources.ManageTemplatesWindow_RemoveButton_Caption;
		public string DefaultText => StringResources.ManageTemplatesWindow_SetAsDefaultButton_Caption;
		public string HelpId => "Project_Templates";

		public string Name => StringResources.ManageTemplatesWindow_NameHeaderCaption;
		public string Description => StringResources.ManageTemplatesWindow_DescriptionHeaderCaption;
		public string Location => StringResources.ManageTemplatesWindow_FilePathHeaderCaption;
		public ICommand ImportCommand { get; }
		public ICommand EditCommand { get; }
		public ICommand RemoveCommand { get; }
		public ICommand DefaultCommand { get; }
		public ICommand CloseCommand { get; }
		public ICommand HelpCommand { get; }
		public ICommand OpenServerTemplateCommand { get; }

		public ObservableCollection<ProjectTemplateModel> ProjectTemplates
		{
			get => Get(() => ProjectTemplates);
			set => Set(() => ProjectTemplates, value);
		}

		public ProjectTemplateModel SelectedTemplate
		{
			get => Get(() => SelectedTemplate);
			set => Set(() => SelectedTemplate, value);
		}

		public int SelectedIndex
		{
			get => Get(() => SelectedIndex);
			set => Set(() => SelectedIndex, value);
		}

		/// <summary>
		/// Enabled only when the selection is not already the default; compared by Guid, not by
		/// reference.
		/// </summary>
		[DependsUpon(nameof(SelectedTemplate))]
		public bool DefaultButtonEnabled => SelectedTemplate != null && SelectedTemplate.Guid != _projectManagementService.DefaultProjectTemplate.Guid;

		[DependsUpon(nameof(SelectedTemplate))]
		public bool EditButtonEnabled => SelectedTemplate != null;

		[DependsUpon(nameof(SelectedTemplate))]
		public Guid DefautTemplateGuid => _projectManagementService.DefaultProjectTemplate.Guid;

		public void SetWindow(Window manageTemplatesWindow)
		{
			_window = manageTemplatesWindow;
		}

		/// <summary>
		/// Raising SelectedTemplate makes the DependsUpon properties re-read the new default, which
		/// disables the default button and refreshes DefautTemplateGuid.
		/// </summary>
		private void OnDefaultCommand()
		{
			_projectManagementService.DefaultProjectTemplate = SelectedTemplate.ProjectTemplate;
			RaisePropertyChanged(nameof(SelectedTemplate));
		}

		private void OnRemoveCommand()
		{
			// The current default template can never be deleted; the user gets an error and
			// nothing changes.
			if (SelectedTemplate.Guid == _projectManagementService.DefaultProjectTemplate.Guid)
			{
				_messageService.ShowError(StringResources.ManageTemplatesWindow_CannotRemoveDefaultTemplate);
				return;
			}

			// The Guid and index are read before deleting, while the selection still refers to the
			// item being removed. Single throws unless exactly one list entry has that Guid.
			var removeGuid = SelectedTemplate.Guid;
			var index = SelectedIndex;

			SelectedTemplate.ProjectTemplate.Delete();
			ProjectTemplates.Remove(ProjectTemplates.Where(i => i.Guid == removeGuid).Single());

			// The selection moves to the previous row. For example, removing row 3 selects row 2,
			// and removing row 0 selects the new row 0.
			if (index == 0)
			{
				SelectedIndex = 0;
			}
			else
			{
				SelectedIndex = index - 1;
			}
		}

		private void OnEditCommand()
		{
			EditTemplate(false);
		}

		/// <summary>
		/// Each call is one round: log on if needed, show the settings dialog, save, then sync with
		/// the server. It ends by calling itself with the outcome. A true canFinish only resets the
		/// pre-edit fields. A false one reopens the dialog, passing the same commute client along.
		/// Cancelling the dialog or the log-on returns at once.
		/// </summary>
		private void EditTemplate(bool canFinish, ICommuteClient commuteClient = null)
		{
			if (canFinish) 
			{
				_originalName = string.Empty;
				_originalDescription = string.Empty;
				return;
			}
			// On the first round the current values are captured. Later rounds keep them, so a
			// rename made in an earlier round is still detected when the server is updated.
			_originalName = string.IsNullOrEmpty(_originalName) ? SelectedTemplate.Name : _originalName;
			_originalDescription = string.IsNullOrEmpty(_originalDescription) ? SelectedTemplate.Description : _originalDescription;

			// Server templates need a logged-on session before the dialog opens. Any status other
			// than Success shows a message, or for unknown values nothing, and stops the edit.
			if (SelectedTemplate.ProjectTemplate.IsGSTemplate())
			{
				var serverSettings = SelectedTemplate.ProjectTemplate.Settings.GetSettingsGroup<ProjectTemplateSettings>();
				var serverUri = new Uri(serverSettings.ServerUri.Value);
				var fullServerUri = _projectServerCommuteClientFactory.GetUnqualifiedServerUri(serverUri);
				switch (_serverConnectionService.EnsureUserLoggedOn(fullServerUri, true))
				{
					case LogonStatus.Success:
						break;
					case LogonStatus.LogonCancelled:
						_messageService.ShowInformation(string.Format(StringResources.ManageTemplatesWindow_LoggedOnToServerMessage, fullServerUri), StringResources.ManageTemplatesWindow_LogonCancelled);
						return;
					case LogonStatus.LogonFailed:
					case LogonStatus.ConnectionFailed:
						_messageService.ShowWarning(string.Format(StringResources.ManageTemplatesWindow_LoggedOnToServerMessage, fullServerUri), StringResources.ManageTemplatesWindow_LogonFailed);
						return;
					default:
						return;
				}
			}

			using (var dlg = _projectSettingsDialogBuilder.CreateProjectTemplateSettingsDialog(SelectedTemplate.ProjectTemplate))
			{
				if (dlg.ShowDialog(_studioWindow.DefaultOwnerWindow))
				{
					SelectedTemplate.Save();
				}
				else
				{
					return;
				}
			}

			// Local templates are done once saved; the next call only clears the pre-edit fields.
			if (!SelectedTemplate.ProjectTemplate.IsGSTemplate())
			{
				canFinish = true;
			}
			else
			{
				try
				{
					var serverSettings = SelectedTemplate.ProjectTemplate.Settings.GetSettingsGroup<ProjectTemplateSettings>();
					var serverUri = new Uri(serverSettings.ServerUri.Value);
					// A client passed in from an earlier round is reused; a new one is created
					// only on the first server round.
					commuteClient = commuteClient ?? _projectServerCommuteClientFactory.CreateCommuteClient(serverUri);
					var templateDetails = commuteClient.QueryTemplateDetails(SelectedTemplate.FilePath);

					// Collects resources the server template cannot keep. Deleted memories are
					// named by the tmName query parameter of their Uri, and file-based memories
					// are detected by their Uri prefix. File-based or deleted termbases are named
					// by file name.
					var forbiddenResources = new System.Collections.Generic.List<string>();
					templateDetails.TranslationMemories?.ForEach(tm =>
					{
						if (tm.IsDeleted)
						{
							var url = new Uri(tm.Uri);
							forbiddenResources.Add(HttpUtility.ParseQueryString(url.Query).Get("tmName"));
						}
						if(tm.Uri.StartsWith("sdltm.file"))
						{
							forbiddenResources.Add(Path.GetFileName(tm.Uri.ToString()));
						}
					});
					templateDetails.Termbases?.ForEach(tb =>
					{
						if (tb.IsFileBased || tb.IsDeleted)
						{
							forbiddenResources.Add(Path.GetFileName(tb.Uri));
						}
					});

					if (forbiddenResources.Count > 0)
					{
						var answer = _messageService.ShowYesNoWarning
						(StringResources.ManageTemplates_NonCompatibleResources + Environment.NewLine +
						 StringResources.ManageTemplates_RemoveResources + Environment.NewLine +
						 string.Join(", ", forbiddenResources) + Environment.NewLine +
						 StringResources.ManageTemplates_ProceedPrompt);
						// Answering Yes leaves canFinish false, so the settings dialog reopens and
						// the listed resources can be removed. No ends the edit without updating
						// the server.
						canFinish = answer == Buttons.No;
					}
					else
					{

						// Name and description are sent only when they differ from the pre-edit
						// values. The update body carries empty termbase and memory lists, and the
						// other settings are copied from the queried details. The template file is
						// then uploaded in every case.
						if (_originalName != SelectedTemplate.Name || _originalDescription != SelectedTemplate.Description)
						{
							var body = new TemplateBody()
							{
								Description = SelectedTemplate.Description,
								Name = SelectedTemplate.Name,
								Number = 0,
								OrganizationId = Guid.Parse(serverSettings.OrganizationId.Value),
								Rg = bool.FalseString,
								Settings = new TemplateSettings()
								{
									EnableGarletorXliffAnalysisReport = templateDetails.EnableGarletorXliffAnalysisReport,
									EnableSegmentLockTask = templateDetails.EnableSegmentLockTask,
									SegmentLockingSettings = templateDetails.SegmentLockingSettings,
									SourceLanguageCode = templateDetails.SourceLanguageCode,
									TargetLanguageCodes = templateDetails.TargetLanguageCodes,
									Termbases = new System.Collections.Generic.List<TermbaseSettings>(),
									TranslationMemories = new System.Collections.Generic.List<TranslationMemorySettings>()
								}
							};

							commuteClient.UpdateProjectTemplate(serverSettings.ServerGuid, body);
						}
						commuteClient.UploadProjectTemplate(serverSettings.ServerGuid, SelectedTemplate.FilePath, SelectedTemplate.Name);
						canFinish = true;
					}
				}
				catch (ServerSideException ex)
				{
					// A server-side failure leaves canFinish false, so the user gets the dialog
					// again. The other two handlers end the edit.
					_exceptionHandlingService.HandleException(ex);
					canFinish = false;
				}
				catch (NotImplementedException nienf)
				{ 
					_messageService.ShowInformation(nienf.Message);
					canFinish = true;
				}
				catch (Exception ex)
				{
					_exceptionHandlingService.HandleException(ex);
					canFinish = true;
				}
			}

			EditTemplate(canFinish, commuteClient);
		}

		private void OnImportCommand()
		{
			// A null result means the file dialog was cancelled; nothing is imported.
			var fileNames = CommonPaths.OpenProjectTemplates(_studioWindow.DefaultOwnerWindow);

			if (fileNames == null)
			{
				return;
			}

			var index = SelectedIndex;
			var templates = new System.Collections.Generic.List<IProjectTemplate>();

			for (var i = 0; i < fileNames.Length; i++)
			{
				try
				{
					var projectTemplateFilePath = fileNames[i];
					// The upgrade check can replace the path through ref; false means the user
					// declined, and only that file is skipped.
					if (!_projectUpgrader.CheckProjectTemplateVersion(ref projectTemplateFilePath))
					{
						// user canceled template upgrade
						continue;
					}

					var projectTemplateGuid = _projectsProvider.GetProjectTemplateGuid(projectTemplateFilePath);

					var response = Buttons.None;
					// The question is asked only when another template has the same Guid at a
					// different path. With no clash the response stays None, so false is passed as
					// the duplicate flag. Cancel stops the remaining files, but templates imported
					// so far are still listed.
					if (_projectsProvider.ProjectTemplates.Any(p => p.Guid == projectTemplateGuid && p.FilePath != projectTemplateFilePath))
					{
						response = _messageService.AskYesNoCancelQuestion(
							StringResources.ProjectTemplate_HasSameGuid_Question, StringResources.ProjectTemplate_ImportProjectTemplate);
					}

					if (response == Buttons.Cancel)
					{
						break;
					}
					var template = _projectsProvider.ImportDuplicateProjectTemplate(projectTemplateFilePath, response == Buttons.Yes);

					// A null result or the reserved template name stops the loop with a message;
					// templates imported before it are still added.
					if (template == null || template.Name == StringResources.LCProjectTemplate_Name)
					{
						_messageService.ShowInformation(StringResources.ProjectTemplate_CannotUseTemplate, StringResources.ProjectTemplate_CannotUseTemplateCaption);
						break;
					}

					templates.Add(template);
				}
				catch (Exception ex)
				{
					_exceptionHandlingService.HandleException(ex);
				}
			}

			if (templates.Count > 0)
			{
				foreach (var template in templates)
				{
					ProjectTemplates.Add(new ProjectTemplateModel(template));
				}

				// Post-increment assigns the index read before the import, so the selected row
				// number stays the same.
				SelectedIndex = index++;
			}
		}

		private void OnOpenServerTemplateCommand()
		{
			// The event subscription lasts only while the dialog is open. A null dialog result
			// counts as not confirmed.
			_openServerTemplateWindowModel.AttachToServerConnectionServiceEvents();

			var result = _displayService.ShowDialog<IWindow<IOpenServerTemplateWindowModel>, IOpenServerTemplateWindowModel>(_openServerTemplateWindowModel).GetValueOrDefault();

			_openServerTemplateWindowModel.DetachFromServerConnectionServiceEvents();

			if (result)
			{
				try
				{
					var template = _openServerTemplateWindowModel.SelectedTemplate;
					var path = Path.Combine(_openServerTemplateWindowModel.Location, template.Name + FileTypes.TemplateFileExtension);
					if (!_projectUpgrader.CheckProjectTemplateVersion(ref path))
					{
						// user canceled template upgrade
						return;
					}

					// The server Uri is built by prefixing "ps." to the chosen server. The same
					// string is stored in ServerUri, and EditTemplate later reads it back to log
					// on and create its client.
					var commuteClient = _projectServerCommuteClientFactory.CreateCommuteClient(new Uri("ps." + _openServerTemplateWindowModel.SelectedServer));

					commuteClient.DownloadProjectTemplate(template.Id, path);

					var input = _projectsProvider.ImportProjectTemplate(path);

					// These settings mark the imported file as a server template, which makes
					// later edits take the server branch of EditTemplate.
					var settings = input.Settings.GetSettingsGroup<ProjectTemplateSettings>();

					//suspend events while we modify the settings
					settings.BeginEdit();

					settings.IsServerTemplate.Value = true;
					settings.ServerUri.Value = new Uri("ps." + _openServerTemplateWindowModel.SelectedServer).ToString();
					settings.ServerGuid.Value = template.Id.ToString();
					settings.OrganizationId.Value = template.OrganizationId.ToString();

					//resume
					settings.EndEdit();

					input.Save();

					ProjectTemplates.Add(new ProjectTemplateModel(input));

					// The imported template was appended, so the last entry is the one just added.
					SelectedTemplate = ProjectTemplates.Last();
				}
				catch (Exception ex)
				{
					_exceptionHandlingService.HandleException(ex);
				}
			}
		}

		private void LoadTemplates()
		{
			var projectTemplates = _projectsProvider.ProjectTemplates;
			foreach (var projectTemplate in projectTemplates)
			{
				ProjectTemplates.Add(new ProjectTemplateModel(projectTemplate));
			}

			// An empty provider list leaves nothing selected, which disables edit and default.
			SelectedTemplate = ProjectTemplates.Count > 0 ? ProjectTemplates[0] : null;
		}

		private void OnCloseCommand()
		{
			// Provider changes are saved before closing. Setting DialogResult closes the window
			// that SetWindow stored.
			_projectsProvider.Save();
			_window.DialogResult = true;
		}
	}
}
