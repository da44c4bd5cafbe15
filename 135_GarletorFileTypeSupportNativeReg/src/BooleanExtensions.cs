namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
    /// <summary>
    /// A boolean as the settings pages show it.
    /// </summary>
    internal static class BooleanExtensions
    {
        public static string ToLocalizedString(this bool value)
        {
            return value ? StringResources.TrueString : StringResources.FalseString;
        }
    }
}
