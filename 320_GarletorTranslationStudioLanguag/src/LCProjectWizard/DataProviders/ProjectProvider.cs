/*
 * Creates and manages language cloud projects for the project wizard. SaveProject turns the wizard
 * data into a creation request and returns the new project id. AttachFile, AttachProjectSettings
 * and StartWorkflow then act on that id, and DeleteProject removes the project. SaveProject may
 * fetch the workflow list before creating the project; every other method makes one service call.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Projects;
using Garletor.ApiClientSdk.Projects.Models;
using Garletor.ApiClientSdk.StudioBFF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FileRole = Garletor.ApiClientSdk.Projects.Models.FileRole;
using FileType = Garletor.ApiClientSdk.Projects.Models.FileType;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class ProjectProvider : IProjectProvider
	{
		private readonly IProjectsService _projectsServiceClient;
		private readonly IFilesService _filesServiceClient;
		private readonly IStudioBFFService _studioBFFService;

		public ProjectProvider(IProjectsService projectServiceClient, IFilesService filesServiceClient, IStudioBFFService studioBFFService)
		{
			this._projectsServiceClient = projectServiceClient;
			this._filesServiceClient = filesServiceClient;
			_studioBFFService = studioBFFService;
		}

		public async Task<string> SaveProject(LanguageCloudProjectWizardData languageCloudProjectWizardData)
		{
			// One direction per target language, each paired with the same source language, both
			// taken as strings from ToString.
			var targetLanguages = new Collection<LanguageDirection>();
			languageCloudProjectWizardData.TargetLanguages.ForEach(language =>
			{
				targetLanguages.Add(new LanguageDirection
				{
					SourceLanguage = languageCloudProjectWizardData.SourceLanguage.ToString(),
					TargetLanguage = language.ToString()
				});
			});

			// Without the workflow-management entitlement, the wizard's workflow choice is
			// replaced by the first workflow the service lists.
			if (!languageCloudProjectWizardData.Entitlements.AllowWorkflowManagement)
			{
				var defaultWorkflow = await _studioBFFService.GetWorkflowListAsync()
					.ConfigureAwait(false);

				languageCloudProjectWizardData.WorkflowId = defaultWorkflow.Items.FirstOrDefault().Id;
			}

			// With a template chosen, only its "settings" component is applied; without one the
			// request carries no template.
			var projectTemplate = languageCloudProjectWizardData.ProjectTemplate != null ? new TemplateConfiguration
			{
				Id = languageCloudProjectWizardData.ProjectTemplate.Id,
				Components = new List<string>() { "settings" }
			} : null;

			// DueBy is the due date in UTC formatted as yyyy-MM-ddTHH:mm:ss.fffZ, so a local 14:30
			// at UTC+2 gives T12:30:00.000Z. A null due date becomes an empty string, because
			// string.Format renders null as empty. Customer name and location id both come from
			// the chosen location.
			var project = new ProjectDetails
			{
				Name = languageCloudProjectWizardData.ProjectName,
				DueBy = string.Format("{0:yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'}", languageCloudProjectWizardData.DueDate?.ToUniversalTime()),
				Description = languageCloudProjectWizardData.Description,
				CustomerName = languageCloudProjectWizardData.Location.Name,
				Location = languageCloudProjectWizardData.Location.Id,
				Template = projectTemplate,
				LanguageDirections = targetLanguages,
				Configuration = new ProjectConfigurationDetails
				{
					PricingModel = languageCloudProjectWizardData.PricingModelId != null ? new ConfigurationItem
					{
						Id = languageCloudProjectWizardData.PricingModelId,
						Strategy = ConfigurationStrategy.None
					} : null,
					FileProcessingConfiguration = new ConfigurationItem
					{
						Id = languageCloudProjectWizardData.FileTypeSettings.ConfigurationId,
						Strategy = ConfigurationStrategy.None//explicit configuration
					},
					TranslationProfile = new ConfigurationItem
					{
						Id = languageCloudProjectWizardData.TranslationProfileId,
						Strategy = ConfigurationStrategy.Workflow//workflow based configuration
					},
					Workflow = new ConfigurationItem
					{
						Id = languageCloudProjectWizardData.WorkflowId,
						Strategy = ConfigurationStrategy.None //explicit configuration
					}
				},
				Origin = ProjectDetailsOrigin.Desktop
			};
			var projectResponse = await _projectsServiceClient.CreateProjectAsync(new Project
			{
				ProjectDetails = project
			});

			// Only the new project's id is returned; the other methods take it as their project
			// id.
			return projectResponse.ProjectResponse.Id;
		}

		/// <summary>
		/// Only the exact lowercase extension "sdlxliff" gives type Sdlxliff. Any other value,
		/// including ".sdlxliff" or other casing, is sent as Native. The method returns the file
		/// URL from the service's response.
		/// </summary>
		public async Task<String> AttachFile(string projectID, string fileName, string fileUrl, string sourceLanguage, FileRole usage, string extension)
		{
			var file = new FileRequest
			{
				SourceFile = new FileRequestDetails
				{
					Name = fileName,
					Role = usage,
					Type = extension == "sdlxliff" ? FileType.Sdlxliff : FileType.Native,
					FileUrl = fileUrl,
					SourceLanguage = sourceLanguage
				}
			};
			var fileResponse = await _filesServiceClient.AddSourceFileAsync(file, projectID);
			return fileResponse.SourceFile.FileUrl;
		}

		public async Task<bool> StartWorkflow(string projectId)
		{
			var response = await _projectsServiceClient.StartWorkflowAsync(projectId);
			return response.Success;
		}

		public async Task<bool> DeleteProject(string projectId)
		{
			var response = await _projectsServiceClient.DeleteProjectAsync(projectId);
			// A null response counts as success, as does a response whose Success flag is set.
			return response == null || response.Success;
		}

		/// <summary>
		/// Sends one settings group scoped to the project, holding only the allow-source-edit flag
		/// from the wizard data. As in DeleteProject, a null response is reported as success.
		/// </summary>
		public async Task<bool> AttachProjectSettings(LanguageCloudProjectWizardData languageCloudProjectWizardData, string projectId)
		{
			var settingsRequest = new AttachSettingsRequest
			{
				SettingsGroups = new List<GroupRequest>
				{
					new GroupRequest
					{
						Group = Constants.SettingGroup_General,
						Scope = new SettingsScope
						{
							 Type = SettingsScopeType.Project
						},
						Settings = new Dictionary<string, object>
						{
							{ Constants.Setting_AllowSourceEdit, languageCloudProjectWizardData.AllowSourceEditing }
						}
					}
				}
			};

			var response = await _projectsServiceClient.AttachSettingToProjectAsync(settingsRequest, projectId);
			return response == null || response.Success;
		}
	}
}
