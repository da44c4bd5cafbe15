using System;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// User-level defaults for server-based operations that have no server information of their
    /// own.
    /// </summary>
    public class ServerProjectUserPreferences : SettingsGroup
    {
        /// <summary>
        /// Name of setting storing the default server URI.
        /// </summary>
        private const string DefaultServerUri_Setting = "DefaultServerUri";

        /// <summary>
        /// Name of setting storing the default organisation.
        /// </summary>
        private const string DefaultOrganisation_Setting = "DefaultOrganisation";

        /// <summary>
        /// The URI to use for the server when an option is required that doesn't already have any server information.
        /// </summary>
        public Uri DefaultServerUri
        {
            get
            {
                // The stored string may be missing, or empty when a null URI was saved; both read
                // back as null.
                string defaultServerStr = GetSetting<string>(DefaultServerUri_Setting, null).Value;
                if (string.IsNullOrEmpty(defaultServerStr))
                {
                    return null;
                }
                // A stored value that is not a valid absolute URI makes this getter throw.
                return new Uri(defaultServerStr);
            }
            // Setting null stores null, which the getter reports as no default.
            set { GetSetting<string>(DefaultServerUri_Setting).Value = value?.AbsoluteUri; }
        }

        /// <summary>
        /// The organisation to use for the server when an option is required that doesn't already have any server information.
        /// </summary>
        public string DefaultOrganisation
        {
            get { return GetSetting<string>(DefaultOrganisation_Setting, null).Value; }
            set { GetSetting<string>(DefaultOrganisation_Setting).Value = value; }
        }
    }
}
