using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The users of a projects provider, kept in its list of users. The current user is the
    /// Windows user running the program, added to the list the first time it is asked for.
    /// </summary>
    public class UserProvider : IUserProvider
    {
        private readonly List<Xml.User> _xmlUsers;
        private IUser _currentUser;

        public UserProvider(List<Xml.User> xmlUsers)
        {
            _xmlUsers = xmlUsers;
        }

        public IUser[] Users
        {
            get { return _xmlUsers.Select(u => (IUser)new User(u)).ToArray(); }
        }

        public IUser CurrentUser
        {
            get
            {
                if (_currentUser == null)
                {
                    _currentUser = CreateCurrentWindowsUser();
                }
                return _currentUser;
            }
            set { _currentUser = value; }
        }

        public IUser GetUserById(string userId)
        {
            Xml.User xmlUser = Find(userId);
            return xmlUser == null ? null : new User(xmlUser);
        }

        public IUser CreateUser(string userId, string fullName)
        {
            if (Find(userId) != null)
            {
                throw new ProjectApiException("A user with the id " + userId + " already exists.");
            }
            Xml.User xmlUser = new Xml.User { UserId = userId, FullName = fullName };
            _xmlUsers.Add(xmlUser);
            return new User(xmlUser);
        }

        public void DeleteUser(IUser user)
        {
            _xmlUsers.RemoveAll(u => string.Equals(u.UserId, user.UserId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the user, or takes over its details when a user with its id is known.
        /// </summary>
        public IUser CreateOrUpdateUser(IUser user)
        {
            Xml.User xmlUser = Find(user.UserId);
            if (xmlUser == null)
            {
                xmlUser = new Xml.User { UserId = user.UserId };
                _xmlUsers.Add(xmlUser);
            }
            User result = new User(xmlUser);
            result.FullName = user.FullName;
            result.Email = user.Email;
            result.EmailType = user.EmailType;
            result.PhoneNumber = user.PhoneNumber;
            result.Description = user.Description;
            result.Type = user.Type;
            return result;
        }

        /// <summary>
        /// The Windows user running the program, as DOMAIN\name, added to the list when unknown.
        /// </summary>
        public IUser CreateCurrentWindowsUser()
        {
            string userId = string.IsNullOrEmpty(Environment.UserDomainName)
                ? Environment.UserName
                : Environment.UserDomainName + "\\" + Environment.UserName;
            Xml.User xmlUser = Find(userId);
            if (xmlUser == null)
            {
                xmlUser = new Xml.User { UserId = userId, FullName = Environment.UserName };
                _xmlUsers.Add(xmlUser);
            }
            return new User(xmlUser);
        }

        /// <summary>
        /// Puts the current user in the list, for a list that was saved before it had one.
        /// </summary>
        public void SaveCurrentWindowsUser()
        {
            CreateOrUpdateUser(CurrentUser);
        }

        private Xml.User Find(string userId)
        {
            return _xmlUsers.FirstOrDefault(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
