/*
 * Adds a list of RemoteConnection entries to Termbase's index mappings, empty at construction,
 * where LocalTermbase holds file references instead.
 */
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{
    public class RemoteTermbase : Termbase
    {
        public List<RemoteConnection> TermbaseConnections
        {
            get { return _termbaseConnections; }
            set { _termbaseConnections = value; }
        }

        #region private fileds

        private List<RemoteConnection> _termbaseConnections = new List<RemoteConnection>();

        #endregion
    }
}
