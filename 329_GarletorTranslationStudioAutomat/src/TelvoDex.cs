using Garletor.Desktop.IntegrationApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// Host for the application, with its type supplied by
    /// Internal.TelvoDexApplication.
    /// </summary>
    public sealed class TelvoDex : ApplicationHost<Internal.TelvoDexApplication>
    {
        public TelvoDex()
        {
        }
    }
}
