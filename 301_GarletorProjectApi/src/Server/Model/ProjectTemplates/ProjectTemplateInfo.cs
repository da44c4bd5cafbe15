using System;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A project template on the server, by name and organization.
	/// </summary>
	public class ProjectTemplateInfo
	{
		public Guid Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public Guid OrganizationId { get; set; }
	}
}
