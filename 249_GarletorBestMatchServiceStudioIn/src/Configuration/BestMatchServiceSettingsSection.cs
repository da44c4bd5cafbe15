using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
	/// <summary>
	/// Represents an ApplicationSettings section of the app.config file
	/// </summary>
	internal class BestMatchServiceSettingsSection : ConfigurationSection
    {
		/// <summary>
		/// Get the tracking configuration settings
		/// </summary>
		[ConfigurationProperty("tracking")]
        public BestMatchServiceSettingsElementCollection Tracking
        {
            // Both collections share the same element type, so tracking and auth0 entries use the
            // same "setting" name/value format.
            get => (BestMatchServiceSettingsElementCollection)this["tracking"];
        }

		/// <summary>
		/// Get the Auth0 configuration settings
		/// </summary>
		[ConfigurationProperty("auth0")]
        public BestMatchServiceSettingsElementCollection Auth0
        {
            // These are the name/value entries under the auth0 element of the section.
            get => (BestMatchServiceSettingsElementCollection)this["auth0"];
        }
    }
}
