namespace Garletor.BestMatchService.TranslationProvider.Settings.Model
{
    /// <summary>
    /// Defines the supported resource types in the Studio project selector control
    /// </summary>
    public enum TranslationResourceType
    {
        /// <summary>
        /// Values are set explicitly so stored numbers keep their meaning if members are reordered.
        /// </summary>
        TranslationEngine = 0,
        MachineTranslation = 1
    }
}
