/*
 * Declares, for COM clients, a termbase connection: identity and sign-in data, whether it is local
 * or remote, the termbases it holds (typed and raw), methods that add and remove termbases, and
 * source and target locales. A client is expected to call Init.
 */
namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of a connection to termbases through the terminology engine.
    /// </summary>
    [ComVisible(true)]
    public interface ITermbaseConnector
    {
        string Id { get; }

        string LocalUser { get; set; }

        IServerInfo ServerInfo { get; set; }

        bool IsConnected(IServerInfo serverInfo);

        bool Local { get; }

        bool Remote { get; }

        int RemoteConnectionTestFrequency { get; }

        ITermbaseInfo[] TermbasesAsArray { get; }

        object[] RawTermbaseArray { get; }

        ITermbaseInfo[] GetServerTermbasesAsArray();

        object GetRawApi();

        object[] GetRawTermbasesAsArray();

        ITermbaseInfo GetTermbase(string termbase);

        void Init();

        bool AddTermbase(ITermbaseInfo info);

        void AddTermbases(ITermbaseInfo[] termbases);

        bool RemoveTermbase(ITermbaseInfo termbase);

        void RemoveTermbases(ITermbaseInfo[] termbases);

        void SetSourceLocale(string locale);

        void SetTargetLocale(string locale);

        /// <summary>
        /// Reports through its return value and two out flags, which COM clients receive as
        /// by-reference parameters.
        /// </summary>
        bool CheckTermbaseFileVersion(ITermbaseInfo termbaseInfo, out bool updateable, out bool newerVersion);
    }
}
