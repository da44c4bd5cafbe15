namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
    /// <summary>
    /// Provides interface for settings import/export.
    /// </summary>
    public interface IProfilesSettingsImportExport
    {
       /// <summary>
       /// The returned flag tells whether the profile settings were imported.
       /// </summary>
       bool Import();

       bool Export();
    }
}
