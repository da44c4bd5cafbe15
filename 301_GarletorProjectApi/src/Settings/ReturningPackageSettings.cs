using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Package Returning related global settings group.
    /// </summary>
    public class ReturningPackageSettings : SettingsGroup
    {
        #region Public Settings

        private const string RunVerificationBeforeReturningPackage_Settings = "RunVerificationBeforeReturningPackage";

        /// <summary>
        /// Runs verification before returning the package
        /// </summary>
        public bool RunVerificationBeforeReturningPackage
        {
            // The getter supplies false as the fallback, while the setter looks the setting up by
            // the same id without one. Both must keep using the same constant.
            get { return (bool)GetSetting<bool>(RunVerificationBeforeReturningPackage_Settings, false); }
            set { GetSetting<bool>(RunVerificationBeforeReturningPackage_Settings).Value = value; }
        }

        #endregion
    }
}
