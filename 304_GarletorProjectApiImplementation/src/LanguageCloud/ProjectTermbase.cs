/*
 * Termbase entry serialized into the terminology path: id, disabled flag, tenant.
 */
namespace Garletor.ProjectApi.Implementation.LanguageCloud
{
	public class ProjectTermbase
    {
		public string Id { get; set; }
		public bool Disabled { get; set; }
		public string Tenant { get; set; }
    }
}
