/*
 * Carries a code and state pair, and no attributes fix their JSON names.
 */
namespace Garletor.BestMatchService.Contracts.Identity
{
	public class AutorizationCodeResponse
	{
		public string Code { get; set; }
		public string State { get; set; }
	}
}
