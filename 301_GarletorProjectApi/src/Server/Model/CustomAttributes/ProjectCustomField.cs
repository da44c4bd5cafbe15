using System;

namespace Garletor.ProjectApi.Server.Model.CustomAttributes
{
	/// <summary>
	/// The value of a custom field of a server project, with its definition as the server gives it.
	/// </summary>
	public class ProjectCustomField
	{
		public Guid Id { get; set; }

		public GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.Definition PropertyDefinition { get; set; }

		public Guid PropertyDefinitionId { get; set; }

		public Guid ResourceId { get; set; }

		public string Value { get; set; }
	}
}
