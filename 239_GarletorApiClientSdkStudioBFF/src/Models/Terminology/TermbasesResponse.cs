/*
 * Wraps a collection of termbases with a total count.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbasesResponse
	{
		public ICollection<Termbase> Termbases { get; set; }
		public int TotalCount { get; set; }
	}
}
