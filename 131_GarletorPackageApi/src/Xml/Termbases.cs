/*
 * Follows the TMs layout for termbases: local and remote entries live in separate typed lists,
 * both created empty, and NonTranslatableAssets serializes this object under its Termbases
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    public class Termbases
    {
        public List<LocalTermbase> LocalTermbases
        {
            get { return _localTermbases; }
            set { _localTermbases = value; }
        }

        public List<RemoteTermbase> RemoteTermbases
        {
            get { return _remoteTermbase; }
            set { _remoteTermbase = value; }
        }

        #region private fields

        private List<LocalTermbase> _localTermbases = new List<LocalTermbase>();
        private List<RemoteTermbase> _remoteTermbase = new List<RemoteTermbase>();
        #endregion
    }
}
