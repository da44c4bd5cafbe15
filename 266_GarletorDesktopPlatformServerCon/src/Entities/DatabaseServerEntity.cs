/*
 * Holds the connection settings for a database server: display name, description, server name, an
 * optional authentication type, and a user name and password. Every setter compares the incoming
 * value with the stored one. Only when they differ does it store the value and call the base
 * MarkAsDirty, so reassigning an unchanged value leaves the dirty state alone.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    public class DatabaseServerEntity : ResourceBaseEntity
    {
        private string _name;
        private string _description;
        private string _serverName;
        /// <summary>
        /// Nullable, so an entity can exist before any authentication type is chosen.
        /// </summary>
        private DatabaseServerAuthenticationType? _authenticationType;
        private string _userName;
        private string _password;

        public string Name
        {
            get => _name;
            set
            {
                // String equality is ordinal and case-sensitive, so changing only the letter case
                // still counts as a change and marks the entity dirty.
                if (_name == value)
                {
                    return;
                }
                _name = value;
                MarkAsDirty();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                MarkAsDirty();
            }
        }

        public string ServerName
        {
            get => _serverName;
            set
            {
                if (_serverName == value)
                {
                    return;
                }
                _serverName = value;
                MarkAsDirty();
            }
        }

        public DatabaseServerAuthenticationType? AuthenticationType
        {
            get => _authenticationType;
            set
            {
                // Lifted nullable comparison: two nulls are equal, and going from null to a value
                // or back counts as a change.
                if (_authenticationType == value)
                {
                    return;
                }
                _authenticationType = value;
                MarkAsDirty();
            }
        }

        public string UserName
        {
            get => _userName;
            set
            {
                if (_userName == value)
                {
                    return;
                }
                _userName = value;
                MarkAsDirty();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (_password == value)
                {
                    return;
                }
                _password = value;
                MarkAsDirty();
            }
        }
    }
}
