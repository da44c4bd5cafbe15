/*
 * An AI connection's Id and Name. ToString returns only Name.
 */
namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	public class Connection
	{
		public string Id { get; set; }
		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
