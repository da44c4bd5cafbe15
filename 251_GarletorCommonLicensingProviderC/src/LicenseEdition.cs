namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Names one edition a license can be issued for; Id identifies it, DisplayName is only for
    /// showing to users.
    /// </summary>
    public class LicenseEdition
    {
        /// <summary>
        /// Unique id of the license edition.
        /// Provide a unique name here if a license was issued for one of the editions.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Display name of the license edition
        /// </summary>
        public string DisplayName { get; set; }
    }
}
