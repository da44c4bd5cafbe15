/*
 * Wraps the user returned by the profile sync endpoint.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels
{
	public class SyncUserProfileResponse
	{
		public UserTO User { get; set; }
	}
}
