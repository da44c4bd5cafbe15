/*
 * Builds web page URLs, with "dashboard" as the default page, and enforces a scheme on a URL.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface ILanguageCloudUriHelper
    {
        string EnforceScheme(string url);

        string GetLocalizedAccountWebpage(string accountId, string page = "dashboard");

        string GetLocalizedWebpage(string page = "dashboard");
    }
}
