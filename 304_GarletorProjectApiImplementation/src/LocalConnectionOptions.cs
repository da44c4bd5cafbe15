namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// How the application reaches the network: directly, or through a proxy server.
    /// </summary>
    public class LocalConnectionOptions : IConnectionOptions
    {
        public bool UseProxyServer { get; set; }

        public string ProxyServerAddress { get; set; }

        public int ProxyServerPort { get; set; }
    }
}
