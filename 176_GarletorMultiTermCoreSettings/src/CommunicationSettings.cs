namespace Garletor.MultiTerm.Core.Settings
{
	using Garletor.Core.Settings;
	using Garletor.MultiTerm.Core.Logging;
 
	/// <summary>
	/// Saves the connection URI to user settings
	/// </summary>
	public class CommunicationSettings
	{
		// Static variables
		private const string CommunicationKey = "MultiTerm\\Communication";
        private const string CommunicationServer = "Server";
		private static bool _HasPerformedInitialRead = false;
		public static bool HasPerformedInitialRead {
			get { return _HasPerformedInitialRead; }
		}

        /// <summary>
        /// Specifies the server to connect to when it is passed via the command line
        /// </summary>
        public static string CommandLineBusinessServer { get; set; }

		/// <summary>
		/// Save the Connection details
		/// </summary>
		public static void Save(string uri)
		{
			var settings = new SettingsIO(SettingScope.CurrentUser);
            settings.PutSetting(CommunicationKey, CommunicationServer, uri);
		}

        public static string GetServerUri()
        {
            // Returns an empty string when no server has been saved yet.
            return (new SettingsIO(SettingScope.CurrentUser)).GetSetting(CommunicationKey, CommunicationServer, "");
        }

		/// <summary>
		/// Restore the communication settings. Should be called once only at startup.
		/// </summary>
		public static string Restore()
		{
            // A non-null command-line value, even an empty one, replaces the stored server before
            // it is read back.
            if (CommandLineBusinessServer != null)  // If we provided the -BusinessServer [name] on the command line it should be the value the forced value
            {
                var settings = new SettingsIO(SettingScope.CurrentUser);  
                settings.PutSetting(CommunicationKey, CommunicationServer, CommandLineBusinessServer);

                // Clearing the override after writing it means a second call to Restore returns
                // the stored value and no longer rewrites it from the command line.
                CommandLineBusinessServer = null;
            }

            // Set even when no override was given, so callers can tell that startup reading has
            // happened.
            _HasPerformedInitialRead = true;

            return GetServerUri();
		}
    }
}
