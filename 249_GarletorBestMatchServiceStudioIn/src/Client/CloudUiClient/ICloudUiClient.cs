/*
 * Declares a single asynchronous logout call against the cloud UI.
 */
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.CloudUiClient
{
    internal interface ICloudUiClient
    {
        Task LogoutAsync();
    }
}
