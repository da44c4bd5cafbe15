using System;
using System.Collections.Generic;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A connection to the server of a remote translation memory or termbase.
    /// </summary>
    public class RemoteConnection : IRemoteConnection
    {
        private readonly Xml.RemoteConnection _xml;

        internal RemoteConnection(Xml.RemoteConnection remoteConnectionXml)
        {
            _xml = remoteConnectionXml;
        }

        public string Name
        {
            get { return _xml.Name; }
            set { _xml.Name = value; }
        }

        public Uri Url
        {
            get { return string.IsNullOrEmpty(_xml.Url) ? null : new Uri(_xml.Url); }
            set { _xml.Url = value == null ? null : value.ToString(); }
        }

        public bool IsDefault
        {
            get { return _xml.IsDefault; }
        }

        public Guid Guid
        {
            get { return _xml.Guid; }
        }

        /// <summary>
        /// Makes the connection (one of the list) the default and no other.
        /// </summary>
        internal static void SetDefault(List<Xml.RemoteConnection> connections, IRemoteConnection connection)
        {
            foreach (Xml.RemoteConnection connectionXml in connections)
            {
                connectionXml.IsDefault = connection != null && connectionXml.Guid == connection.Guid;
            }
        }
    }
}
