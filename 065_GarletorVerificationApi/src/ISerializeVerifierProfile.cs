using Garletor.Core.Settings;

namespace Garletor.Verification.Api
{
    [System.Obsolete("This API is deprecated and will be removed in a future version.")]
    public interface ISerializeVerifierProfile
    {
        /// <summary>
        /// Sets the settings context for the serializer. Allows access to settigns defined outside of the scope
        /// of the extension settings.
        /// </summary>
        /// <param name="settingsContext">settings bundle</param>
        void SetContext(ISettingsBundle settingsContext);

        /// <summary>
        /// Reads a profile from the given file path into the current settings.
        /// </summary>
        void Import(string fromFile);

        /// <summary>
        /// Writes the current profile settings to the given file path.
        /// </summary>
        void Export(string toFile);
    }
}
