using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.Projects
{
	/// <summary>
	/// ProjectListItem contains specific information regarding a projects
	/// </summary>
	public class ProjectListItem
	{
		/// <summary>
		/// Variable containing project information
		/// </summary>
		internal IProject Project { get; }

		/// <summary>
		/// Constructor for setting the project
		/// </summary>
		/// <param name="project">Project</param>
		public ProjectListItem(IProject project)
		{
			Project = project;
		}

		/// <summary>
		/// Gets the guid
		/// </summary>
		public Guid Guid
		{
			get { return Project.Guid; }
		}

		/// <summary>
		/// Gets the project status
		/// </summary>
		public ProjectStatus Status
		{
			get { return Project.Status; }
		}

		/// <summary>
		/// Gets the name
		/// </summary>
		public string Name
		{
			get { return Project.Name; }
		}

		/// <summary>
		/// Gets the creation date
		/// </summary>
		public DateTime CreatedAt
		{
			get { return Project.CreatedAt; }
		}

		/// <summary>
		/// Gets the user who created the project
		/// </summary>
		public IUser CreatedBy
		{
			get { return Project.CreatedBy; }
		}

		/// <summary>
		/// Gets the due date
		/// </summary>
		public DateTime DueDate
		{
			get { return Project.DueDate; }
		}

		/// <summary>
		/// Gets the start date
		/// </summary>
		public DateTime StartedAt
		{
			get { return Project.StartedAt; }
		}

		/// <summary>
		/// Gets the end date
		/// </summary>
		public DateTime CompletedAt
		{
			get { return Project.CompletedAt; }
		}

		/// <summary>
		/// Gets the server uri
		/// </summary>
		public string ServerUri
		{
			get
			{
				// Custom projects take their address from the translation management system
				// settings rather than the publish operation.
				if (ProjectType == ProjectType.Custom)
				{
					var tms = Project.TranslationManagementSystemInfoSettings;
					return tms.FormattedUri;
				}
				
				var placeHolder = Project.PublishProjectOperation.UnqualifiedServerUri;
				// Returns null when the project has no server address, so the column can show an
				// empty cell.
				return placeHolder == null ? null : placeHolder.ToString();
			}
		}

		/// <summary>
		/// Path to project
		/// </summary>
		public string OrganizationPath
		{
			// Reads through the publish operation, as the non-custom branch of ServerUri does.
			get { return Project.PublishProjectOperation.OrganizationPath; }
		}

		/// <summary>
		/// Path to local project data folder
		/// </summary>
		public string LocalDataFolder
		{
			// Cloud-based projects report an empty string here rather than a folder path.
			get { return Project.IsCloudBased ? string.Empty : Project.LocalDataFolder; }
		}

		/// <summary>
		/// Project type
		/// </summary>
		public ProjectType ProjectType
		{
			get { return Project.ProjectType; }
		}

		/// <summary>
		/// Customer name
		/// </summary>
		public string Customer
		{
			// Falls back to the "none" resource text when the project has no customer or the
			// customer has no name.
			get { return Project.Customer?.Name ?? StringResources.CustomerName_None; }
		}
	}
}
