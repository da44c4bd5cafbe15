/*
 * Wraps a collection of termbase entries in a response.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class MyTermbasesResponse
	{
		public ICollection<LCTermbase> Termbases { get; set; }
	}
}
