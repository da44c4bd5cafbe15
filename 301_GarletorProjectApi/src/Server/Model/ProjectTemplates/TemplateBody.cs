using System;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A project template to create or update on the server.
	/// </summary>
	public class TemplateBody
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public string ImportedXml { get; set; }

		public Guid OrganizationId { get; set; }

		public int Number { get; set; }

		public string Rg { get; set; }

		public TemplateSettings Settings { get; set; }
	}
}
