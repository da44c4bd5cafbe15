using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class LCTermbase
	{
		public string Copyright { get; set; }
		public string Description { get; set; }
		public string Id { get; set; }
		public string Name { get; set; }
		public string TenantId { get; set; }
		/// <summary>
		/// Languages is a public field, not a property, and Json.NET still serializes it.
		/// </summary>
		public List<string> Languages;
		public List<TermbasePermission> Permissions { get; set; }
	}

	/// <summary>
	/// With no converter, these permissions are written as the numbers 0 to 2.
	/// </summary>
	public enum TermbasePermission
	{
		TERMINOLOGY_TERMBASE_MANAGE_CONTENT,
		TERMINOLOGY_TERMBASE_READ,
		SHARE
	}
}
