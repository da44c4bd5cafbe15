/*
 * Describes a termbase on a server and the connections stored in its Xml.RemoteTermbase entry; the
 * default connection is a flag kept on each of them.
 */
using System;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A termbase on a server, with the connections it is reached through.
    /// </summary>
    public class RemoteTermbase : Termbase, IRemoteTermbase
    {
        private readonly Xml.RemoteTermbase _xml;

        internal RemoteTermbase(Package package, Xml.RemoteTermbase remoteTermbaseXml)
            : base(package, remoteTermbaseXml)
        {
            _xml = remoteTermbaseXml;
        }

        public IRemoteConnection[] TermbaseConnections
        {
            // Each read builds new wrappers over the stored list, in stored order.
            get { return _xml.TermbaseConnections.Select(c => (IRemoteConnection)this.Package.Factory.CreateRemoteConnection(c)).ToArray(); }
        }

        public IRemoteConnection DefaultConnection
        {
            // The first connection flagged default, or null when none is.
            get { return this.TermbaseConnections.FirstOrDefault(c => c.IsDefault); }
            // Flags only the connection with the given Guid; a null value leaves none as default.
            set { RemoteConnection.SetDefault(_xml.TermbaseConnections, value); }
        }

        public IRemoteConnection AddTermbaseConnection(string Name, Uri connectionUrl)
        {
            // A connection added to an empty list becomes the default; the url must not be null.
            Xml.RemoteConnection connectionXml = new Xml.RemoteConnection { Name = Name, Url = connectionUrl.ToString(), IsDefault = _xml.TermbaseConnections.Count == 0 };
            _xml.TermbaseConnections.Add(connectionXml);
            return this.Package.Factory.CreateRemoteConnection(connectionXml);
        }
    }
}
