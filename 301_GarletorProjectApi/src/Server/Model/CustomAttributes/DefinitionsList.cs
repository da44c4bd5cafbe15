using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.CustomAttributes
{
	/// <summary>
	/// The custom field definitions of a server and how many it has.
	/// </summary>
	public class DefinitionsList
	{
		public List<Definition> Items { get; set; }

		public int Count { get; set; }
	}
}
