namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// A status page that an application adds to the licensing UI.
    /// </summary>
    public class CustomStatusPage
    {
    }
}
