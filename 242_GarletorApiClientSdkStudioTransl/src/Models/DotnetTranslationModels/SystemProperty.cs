/*
 * Two string properties: an implementation name and a server URL.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class SystemProperty
    {
        public string Implementation { get; set; }
        public string ServerUrl { get; set; }
    }
}
