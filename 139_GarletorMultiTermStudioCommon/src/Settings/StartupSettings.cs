/*
 * Holds the startup choice of whether the previous session is restored.
 */
namespace Garletor.MultiTerm.Studio.Common.Settings
{
    public class StartupSettings : Interfaces.IStartupSettings
    {
        public StartupSettings()
        {
        }

        /// <summary>
        /// Until it is set, this holds the default value of RestoreSessionSetting.
        /// </summary>
        private RestoreSessionSetting _RestoreSessionSetting;
        public RestoreSessionSetting RestoreSessionSetting
        {
            get
            {
                return _RestoreSessionSetting;
            }

            set
            {
                _RestoreSessionSetting = value;
            }
        }
    }
}
