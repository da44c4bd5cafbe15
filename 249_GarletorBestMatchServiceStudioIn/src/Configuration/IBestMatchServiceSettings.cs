/*
 * Declares read-only settings: application key, client id, audience and application instance id.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
    internal interface IBestMatchServiceSettings
    {
        string ApplicationKey { get; }

        string ClientId { get; }

        string Audience { get; }

        string ApplicationInstanceID { get; }
    }
}
