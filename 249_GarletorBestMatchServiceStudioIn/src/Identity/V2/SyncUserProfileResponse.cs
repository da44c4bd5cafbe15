/*
 * Profile sync response; RemoteUserServiceClient reads only User.Id from it, to set
 * Context.UserId.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity.V2;

internal class SyncUserProfileResponse
{
    public  UserTO User { get; set; }
}

internal class UserTO
{
    public  string Id { get; set; }

    public  string GarletorId { get; set; }

    public string Email { get; set; }

    public  string FirstName { get; set; }

    public  string LastName { get; set; }
}
