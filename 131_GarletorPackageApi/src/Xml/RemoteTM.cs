/*
 * Adds a list of RemoteConnection entries to TM's language pairs, starting empty, in place of the
 * file references that LocalTM holds.
 */
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{
    public class RemoteTM : TM
    {
        public List<RemoteConnection> TMConnections
        {
            get { return _tmConnections; }
            set { _tmConnections = value; }
        }

        #region private fileds

        private List<RemoteConnection> _tmConnections = new List<RemoteConnection>();  
        #endregion
    }
}
