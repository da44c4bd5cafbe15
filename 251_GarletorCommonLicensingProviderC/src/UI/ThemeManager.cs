namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// The look of the licensing UI; it uses the system's.
    /// </summary>
    public class ThemeManager
    {
    }
}
