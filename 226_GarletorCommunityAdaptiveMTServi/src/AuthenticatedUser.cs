/*
 * Plain settable data model pairing an active tenant id with a token string.
 */
namespace Garletor.Community.AdaptiveMT.Service.Model
{
    public class AuthenticatedUser
    {
        public string ActiveTenantId { get; set; }

        public string Token { get; set; }
    }
}
