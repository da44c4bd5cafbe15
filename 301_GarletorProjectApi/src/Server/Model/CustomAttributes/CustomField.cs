using System;

namespace Garletor.ProjectApi.Server.Model.CustomAttributes
{
	/// <summary>
	/// The value of a custom field definition on a server resource.
	/// </summary>
	public class CustomField
	{
		public Guid Id { get; set; }

		public Guid PropertyDefinitionId { get; set; }

		public Guid ResourceId { get; set; }

		public string Value { get; set; }
	}
}
