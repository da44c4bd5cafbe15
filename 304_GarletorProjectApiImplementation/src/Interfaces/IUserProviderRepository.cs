/*
 * Declares a user store that lists users, gets or removes them by id, and creates or updates them
 * from an id and full name, an existing user, or an XML user record.
 */
using Garletor.ProjectApi.Implementation.Xml;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IUserProviderRepository
    {
        void RemoveUser(string userId);
        List<IUser> GetUsers();
        IUser GetUser(string userId);

        IUser CreateOrUpdateUser(string userId, string fullName);
        IUser CreateOrUpdateUser(IUser user);
        IUser CreateOrUpdateUser(Xml.User newXmlUser);
    }
}
