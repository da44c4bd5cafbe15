/*
 * Wraps a list of detailed termbases in a response.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbasesDetailedResponse
	{
		public List<TermbaseDetailed> Termbases { get; set; }
	}
}
