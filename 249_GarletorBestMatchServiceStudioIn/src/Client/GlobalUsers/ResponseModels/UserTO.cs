/*
 * Plain user data carried in the profile sync response.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels
{
	public class UserTO
	{
		public string Id { get; set; }

		public string GarletorId { get; set; }

		public string Email { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }
	}
}
