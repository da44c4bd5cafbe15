namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties
{
    /// <summary>
    /// Which properties part a document property comes from.
    /// </summary>
    internal enum DocumentPropertyType
    {
        Core,
        Extended,
        Custom,
        /// <summary>
        /// The names the Excel filter uses for the same parts.
        /// </summary>
        Summary = Core,
        ExtendedProperties = Extended,
        CustomProperties = Custom
    }
}
