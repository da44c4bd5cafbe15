/*
 * Base type for LocalTermbase and RemoteTermbase, giving both a list of TermbaseIndexMapping
 * entries that starts empty, alongside the PackageObject members.
 */
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{
    public class Termbase : PackageObject
    {
        public List<TermbaseIndexMapping> TermbaseIndexMappings
        {
            get { return _termbaseIndexMappings; }
            set { _termbaseIndexMappings = value; }
        }

        #region private fileds

        private List<TermbaseIndexMapping> _termbaseIndexMappings = new List<TermbaseIndexMapping>();

        #endregion
    }
}
