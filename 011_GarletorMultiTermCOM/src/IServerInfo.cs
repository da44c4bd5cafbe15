namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of the server a connector signs in to.
    /// </summary>
    [ComVisible(true)]
    public interface IServerInfo
    {
        System.Uri BusinessServerConnection { get; set; }

        bool EstablishCredentials();

        string User { get; set; }

        string Password { get; set; }

        string Server { get; set; }
    }
}
