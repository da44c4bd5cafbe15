/*
 * Adds a list of FileRef entries to Termbase's index mappings, naming this termbase's files by
 * Guid; the list starts empty and the setter replaces it whole.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{
    public class LocalTermbase : Termbase
    {
        /// <summary>
        /// Files reference
        /// </summary>
        public List<FileRef> LocalTermbaseFiles
        {
            get { return _localTermbaseFiles; }
            set { _localTermbaseFiles = value; }
        }

        #region private fields

        private List<FileRef> _localTermbaseFiles = new List<FileRef>();

        #endregion
    }
}
