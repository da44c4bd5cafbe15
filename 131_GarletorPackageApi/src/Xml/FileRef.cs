/*
 * Carries the Guid that identifies one referenced file; a new instance holds Guid.Empty until
 * FileGuid is set.
 */
using System;

namespace Garletor.PackageApi.Xml
{

    public class FileRef
    {
        /// <summary>
        /// GUID of a reference file.
        /// </summary>
        public Guid FileGuid
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        }

        #region private fields

        private Guid _fileGuid = Guid.Empty;

        #endregion
    }
}
