using System;
using System.IO;
using System.Xml;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.ProjectUpgrade
{
	/// <summary>
	/// Class for ensuring a project version is up to date
	/// </summary>
	public class ProjectUpgrader : IProjectUpgrader
	{
		private readonly IMessageService _messageService;
		private readonly IFile _file;
		private readonly ILoggerFactory _loggerFactory;
		private readonly ILogger _logger;

		/// <summary>
		/// New implementation
		/// </summary>
		/// <param name="messageService"></param>
		/// <param name="file"></param>
		/// <param name="loggerFactory"></param>
		public ProjectUpgrader(IMessageService messageService, IFile file, ILoggerFactory loggerFactory)
		{
			_messageService = messageService;
			_file = file;
			_loggerFactory = loggerFactory;
			_logger = loggerFactory.CreateLogger<ProjectUpgrader>();
		}

		/// <summary>
		/// Checks the version of the project file's parameters.
		/// Informs the user if the project file parameters cannot be upgraded.
		/// </summary>
		/// <param name="projectFilePath">Path to the project file.</param>
		/// <param name="projectsProvider">If specified, we need to check if this project file is already in the project
		/// list before attempting an upgrade.</param>
		/// <returns>Returns false if the project cannot be upgraded;
		/// true if the project is sufficiently up to date or if a project file doesn't exist;
		/// null if the project is already in the project list.</returns>
		public bool? CheckProjectVersion(ref string projectFilePath, IProjectsProvider projectsProvider)
		{
			// Allow project creation if the project file doesn't exist
			if ((string.IsNullOrEmpty(projectFilePath) || !_file.Exists(projectFilePath)))
			{
				return true;
			}

			// Get the project file parameters from the project file
			var projectProperties = GetProjectFileParameters(projectFilePath);

			// We couldn't get the project file parameters
			if (projectProperties == null)
			{
				// An unreadable or malformed file is let through rather than refused, so a parse
				// failure never blocks opening.
				return true;
			}

			// Check if the project is already in the project list
			if (projectsProvider?.GetProject(projectProperties.Guid) != null)
			{
				_logger.LogInformation(StringResources.ProjectUpgrader_ProjectAlreadyInProjectList);
				// Returning null tells the caller the project is already listed, which is
				// different from both passing and failing the version check.
				return null;
			}
			
			// We couldn't figure out the project version
			if (projectProperties.Version == null)
			{
				return true;
			}

			// The project file parameters are sufficiently up to date
			if (projectProperties.Version >= new Version("4.0.0.0"))
			{
				return true;
			}

			// The project file parameters cannot be upgraded properly, inform the user
			_messageService.ShowInformation(StringResources.ProjectUpgrader_CannotUpgradeProject);
			// The user is told about the refusal here, so callers need not show their own message
			// on false.
			return false;
		}

		/// <summary>
		/// Checks the version of the project template file's parameters.
		/// Informs the user if the project template file parameters cannot be upgraded.
		/// </summary>
		/// <param name="projectTemplateFilePath">Path to the project template file.</param>
		/// <returns>Returns false if the project template cannot be upgraded;
		/// true if the project template is sufficiently up to date or if the file doesn't exist.</returns>
		public bool CheckProjectTemplateVersion(ref string projectTemplateFilePath)
		{
			// Allow project creation if the project file doesn't exist
			if ((string.IsNullOrEmpty(projectTemplateFilePath) || !_file.Exists(projectTemplateFilePath)))
			{
				return true;
			}

			// Get the project file parameters from the project file
			var projectProperties = GetProjectFileParameters(projectTemplateFilePath);
			
			// We couldn't get the project file parameters and couldn't figure out the project version
			if (projectProperties == null || projectProperties.Version == null)
			{
				// Unlike the project check, there is no project-list lookup here, so this method
				// never returns null.
				return true;
			}

			// The project file parameters are sufficiently up to date
			if (projectProperties.Version >= new Version("4.0.0.0"))
			{
				return true;
			}

			// The project template parameters cannot be upgraded properly, inform the user
			_messageService.ShowInformation(StringResources.ProjectUpgrader_CannotUpgradeProjectTemplate);
			return false;
		}

		/// <summary>
		/// Reads the <see cref="Guid"/> of a project file.
		/// </summary>
		/// <param name="projectFilePath"></param>
		/// <returns></returns>
		public Guid ReadProjectGuid(string projectFilePath)
		{
			try
			{
				using (var reader = XmlReader.Create(projectFilePath))
				{
					// The empty namespace argument means a Project element in any non-default
					// namespace is not matched.
					if (reader.ReadToFollowing("Project", ""))
					{
						string strGuid = reader.GetAttribute("Guid");

						if (!string.IsNullOrEmpty(strGuid))
						{
							// A malformed Guid string throws here and is caught below, giving
							// Guid.Empty like the other failures.
							return new Guid(strGuid);
						}

						_logger.LogError($"Failed to read project file '{projectFilePath}'. No Guid attribute found on <Project> root element found. Ignoring project file.");
						// Guid.Empty doubles as the failure result, so callers cannot tell a
						// missing attribute from an unreadable file.
						return Guid.Empty;
					}

					_logger.LogError($"Failed to read project file '{projectFilePath}'. No <Project> root element found. Ignoring project file.");
					return Guid.Empty;
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, $"Failed to read project file '{projectFilePath}'. Ignoring project file.");
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Gets the project file parameters from a project file.
		/// </summary>
		/// <param name="projectFilePath"></param>
		/// <returns></returns>
		private ProjectProperties GetProjectFileParameters(string projectFilePath)
		{
			var returnObj = new ProjectProperties();

			try
			{
				// Get the ProjectFile object properties from the project file
				using (var textReader = new XmlTextReader(projectFilePath))
				{
					// With no resolver, external entities and DTDs referenced by the file are not
					// fetched while reading.
					textReader.XmlResolver = null;

					// Read to <Project ...>
					textReader.MoveToContent();

					// Get project GUID
					if (textReader.MoveToAttribute("Guid"))
					{
						// The attributes are read from whatever element MoveToContent lands on,
						// which is expected to be the root Project element.
						returnObj.Guid = new Guid(textReader.Value);
					}

					// Get project version
					if (textReader.MoveToAttribute("Version"))
					{
						// An unparsable Version throws and discards the whole result, even if the
						// Guid was read.
						returnObj.Version = new Version(textReader.Value);
					}

					// Get project IsInPlaceProject status
					if (textReader.ReadToFollowing("GeneralProjectInfo"))
					{
						if (textReader.MoveToAttribute("IsInPlace"))
						{
							// Any value other than "true", compared case-insensitively, leaves the
							// flag false.
							returnObj.IsInPlaceProject = textReader.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
						}
					}
				}
			}
			catch
			{
				// Return null to signify that we shouldn't touch this project
				return null;
			}

			return returnObj;
		}
	}
}
