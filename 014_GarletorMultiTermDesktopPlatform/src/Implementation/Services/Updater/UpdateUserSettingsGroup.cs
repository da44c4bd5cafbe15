/*
 * Exposes two boolean update preferences stored in a settings group under fixed ids. Automatic
 * checking defaults to true and automatic download defaults to false when the getters read them.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
	internal class UpdateUserSettingsGroup : SettingsGroup
	{
	    public const string AutomaticCheckForUpdateId = "AutomaticCheckForUpdate";
        public const string AutomaticallyDownloadUpdateId = "AutomaticallyDownloadUpdate";

	    public bool AutomaticCheckForUpdate
	    {
	        get { return (bool)GetSetting<bool>(AutomaticCheckForUpdateId, true); }
	        // The setter fetches the setting without a default and writes its Value; the default
	        // applies only through the getter's call.
	        set { GetSetting<bool>(AutomaticCheckForUpdateId).Value = value; }
	    }

        public bool AutomaticallyDownloadUpdate
	    {
	        get { return (bool)GetSetting<bool>(AutomaticallyDownloadUpdateId, false); }
	        set { GetSetting<bool>(AutomaticallyDownloadUpdateId).Value = value; }
	    }

    }
}
