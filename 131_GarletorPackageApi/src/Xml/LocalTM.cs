/*
 * Adds a list of FileRef entries to TM's language pairs, empty at construction, with each entry
 * naming a file only by its Guid.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;


namespace Garletor.PackageApi.Xml
{
    public class LocalTM : TM
    {
        /// <summary>
        /// Files reference
        /// </summary>
        public List<FileRef> LocalTMFiles
        {
            get { return _localTMFiles; }
            set { _localTMFiles = value; }
        }

        private List<FileRef> _localTMFiles = new List<FileRef>();
    }
}
