namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// The signed-in state the cloud calls are made with: how to authenticate, the tenant chosen and
    /// the application the calls are tracked under.
    /// </summary>
    public interface IApiContext
    {
        string ApiUrl { get; }

        string ApiKey { get; }

        string AccessToken { get; set; }

        string SessionId { get; set; }

        string EncryptionSessionId { get; set; }

        string SelectedTenantId { get; set; }

        string ApplicationKey { get; }

        string ApplicationInstanceId { get; }
    }
}
