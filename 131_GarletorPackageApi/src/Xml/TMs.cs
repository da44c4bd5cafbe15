/*
 * Keeps LocalTM and RemoteTM entries in two separate typed lists, each created empty, which
 * NonTranslatableAssets serializes under a single TMs element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    public class TMs
    {
        public List<LocalTM> LocalTMs
        {
            get { return _localTMs; }
            set { _localTMs = value; }
        }

        public List<RemoteTM> RemoteTMs
        {
            get { return _remoteTM; }
            set { _remoteTM = value; }
        }

        #region private fileds

        private List<LocalTM> _localTMs = new List<LocalTM>();
        private List<RemoteTM> _remoteTM = new List<RemoteTM>();
        #endregion
    }
}
