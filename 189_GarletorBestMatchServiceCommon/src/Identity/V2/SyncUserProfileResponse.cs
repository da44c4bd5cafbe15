namespace Garletor.BestMatchService.Common.Identity.V2
{
    /// <summary>
    /// Profile reply; User carries both the service Id and a separate GarletorId.
    /// </summary>
    public class SyncUserProfileResponse
    {
        public UserTO User { get; set; }
    }

    public class UserTO
    {
        public string Id { get; set; }

        public string GarletorId { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
