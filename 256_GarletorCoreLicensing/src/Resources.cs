using System.Resources;

namespace Garletor.Core.Licensing
{
    /// <summary>
    /// The licensing messages, such as the text of each LicenseCheckoutExceptionId.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager _resourceManager =
            new ResourceManager("Garletor.Core.Licensing.Resources", typeof(Resources).Assembly);

        internal static string GetString(string name)
        {
            return _resourceManager.GetString(name);
        }
    }
}
