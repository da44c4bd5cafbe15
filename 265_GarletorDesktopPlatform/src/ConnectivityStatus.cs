namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// What the application last found about its network connection and the services it reaches.
    /// </summary>
    public enum ConnectivityStatus
    {
        Unknown,
        None,
        Online,
        OnLine,
        Ok,
        Connected,
        ConnectedButCannotAccessMarketplace,
        Offline,
        Disconnected,
        NoInternet,
        NoInternetConnection,
        NoConnectivity,
        NetworkOffline,
        CloudUnreachable,
        NoCloudService,
        GarletorStudioServerUnreachable,
        StudioHasIssues,
        StudioOffline,
        Error
    }
}
