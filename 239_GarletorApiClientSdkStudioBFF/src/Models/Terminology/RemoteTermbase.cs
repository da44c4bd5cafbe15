/*
 * Describes a remote termbase with its resource id, resource tenant and sharing token details. A
 * response wrapper lists such items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class RemoteTermbase
	{
		public string Id { get; set; }
		public string ResourceId { get; set; }
		public string Name { get; set; }
		public string ResourceTenant { get; set; }
		public List<SharingTokenInformation> SharingTokenInformation { get; set; }
	}

	public class RemoteTermbasesResponse
	{
		public List<RemoteTermbase> RemoteItems { get; set; }
	}
}
