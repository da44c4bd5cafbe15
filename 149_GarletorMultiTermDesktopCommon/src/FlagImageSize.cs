namespace Garletor.MultiTerm.Desktop.Common
{
    public enum FlagImageSize
    {
        /// <summary>
        /// Each value is the pixel edge length, so (int)FlagImageSize.Medium gives 24.
        /// </summary>
        Small = 16, //Corresponds to IconSize.Small in Multiterm.Desktop.Platforms
        Medium = 24 //Corresponds to IconSize.Medium in Multiterm.Desktop.Platforms
    }
}
