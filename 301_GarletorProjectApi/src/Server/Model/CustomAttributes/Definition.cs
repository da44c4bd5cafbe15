/*
 * Holds one custom field definition as a server describes it, with ids for its resource type and
 * tenant; DefinitionsList carries these in Items together with a Count.
 */
using System;

namespace Garletor.ProjectApi.Server.Model.CustomAttributes
{
	/// <summary>
	/// A custom field definition of a server.
	/// </summary>
	public class Definition
	{
		public string Default { get; set; }

		public string Description { get; set; }

		public Guid Id { get; set; }

		public bool IsFilterable { get; set; }

		public bool IsHidden { get; set; }

		public bool IsReadOnly { get; set; }

		public string Name { get; set; }

		public Guid ResourceTypeId { get; set; }

		public string Schema { get; set; }

		public Guid TenantId { get; set; }
	}
}
