using System;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A user known to a project or a projects provider, kept in their XML.
    /// </summary>
    public class User : IUser
    {
        private readonly Xml.User _xmlUser;

        public User(string userId) : this(new Xml.User { UserId = userId })
        {
        }

        internal User(Xml.User xmlUser)
        {
            _xmlUser = xmlUser;
        }

        public string UserId
        {
            get { return _xmlUser.UserId; }
        }

        public string Email
        {
            get { return _xmlUser.Email; }
            set { _xmlUser.Email = value; }
        }

        /// <summary>
        /// Kinds of e-mail the project file has no name for are kept as none.
        /// </summary>
        public EmailType EmailType
        {
            get { return (EmailType)Enum.Parse(typeof(EmailType), _xmlUser.EmailType.ToString()); }
            set
            {
                Xml.EmailType xmlEmailType;
                _xmlUser.EmailType = Enum.TryParse(value.ToString(), out xmlEmailType) ? xmlEmailType : Xml.EmailType.None;
            }
        }

        public string FullName
        {
            get { return _xmlUser.FullName; }
            set { _xmlUser.FullName = value; }
        }

        public string PhoneNumber
        {
            get { return _xmlUser.PhoneNumber; }
            set { _xmlUser.PhoneNumber = value; }
        }

        public string Description
        {
            get { return _xmlUser.Description; }
            set { _xmlUser.Description = value; }
        }

        public string Type
        {
            get { return _xmlUser.Type; }
            set { _xmlUser.Type = value; }
        }

        internal Xml.User XmlUser
        {
            get { return _xmlUser; }
        }

        /// <summary>
        /// Users are the same user when their ids are equal, whatever the case.
        /// </summary>
        public override bool Equals(object obj)
        {
            IUser other = obj as IUser;
            return other != null && string.Equals(other.UserId, UserId, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return UserId == null ? 0 : UserId.ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(FullName) ? UserId : FullName;
        }
    }
}
