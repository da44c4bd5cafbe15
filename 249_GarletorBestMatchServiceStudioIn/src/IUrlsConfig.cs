/*
 * Declares the sign-in and global API URLs, the troubleshooting link, and language settings.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface IUrlsConfig
    {
        string Auth0Url { get; }

        UrlConfig HavingTroubleSigningInUrl { get; }

        string GlobalApiUrl { get; }

        LanguageConfig LanguageConfig { get; }
    }
}
