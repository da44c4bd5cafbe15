using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;

namespace Garletor.Enterprise2.Platform.Contracts.IdentityModel
{
    /// <summary>
    /// The user manager service of a terminology server: what a client asks before and while a user is
    /// signed in.
    /// </summary>
    [ServiceContract(Name = "UserManager", Namespace = "http://garletor.com/platform/2010")]
    public interface IUserManager
    {
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool IsUserNameInUse(string userName);

        /// <summary>The server's users (for an administrator signed in).</summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        User[] GetAllUsers();

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        IdentityProvider[] GetIdentityProviders();

        /// <summary>
        /// A new token for the user in place of the one the server issued before.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        IssuedToken RefreshToken(string userName, string token);
    }
}
