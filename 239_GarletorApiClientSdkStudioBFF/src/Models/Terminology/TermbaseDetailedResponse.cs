/*
 * Wraps a single detailed termbase in a response.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbaseDetailedResponse
	{
		public TermbaseDetailed Termbase { get; set; }
	}
}
