/*
 * Describes a translation memory on a server and the connections stored in its Xml.RemoteTM entry,
 * where the default is a flag on each connection.
 */
using System;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A translation memory on a server, with the connections it is reached through.
    /// </summary>
    public class RemoteTM : TM, IRemoteTM
    {
        private readonly Xml.RemoteTM _xml;

        internal RemoteTM(Package package, Xml.RemoteTM remoteTMXml)
            : base(package, remoteTMXml)
        {
            _xml = remoteTMXml;
        }

        public IRemoteConnection[] TMConnections
        {
            // Each read builds new wrappers over the stored list.
            get { return _xml.TMConnections.Select(c => (IRemoteConnection)this.Package.Factory.CreateRemoteConnection(c)).ToArray(); }
        }

        public IRemoteConnection DefaultConnection
        {
            get { return this.TMConnections.FirstOrDefault(c => c.IsDefault); }
            // Sets the flag on the matching Guid and clears it elsewhere; null clears all.
            set { RemoteConnection.SetDefault(_xml.TMConnections, value); }
        }

        public IRemoteConnection AddTMConnection(string Name, Uri connectionUrl)
        {
            // The first connection added becomes the default; the url must not be null.
            Xml.RemoteConnection connectionXml = new Xml.RemoteConnection { Name = Name, Url = connectionUrl.ToString(), IsDefault = _xml.TMConnections.Count == 0 };
            _xml.TMConnections.Add(connectionXml);
            return this.Package.Factory.CreateRemoteConnection(connectionXml);
        }
    }
}
