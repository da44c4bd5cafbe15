/*
 * Describes one server that a remote TM or termbase is reached through, by its id, name and URL.
 * It is read from and written to XML attributes, and IsDefault marks the default connection.
 */
using System;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A connection to a server a remote TM or termbase is reached through.
    /// </summary>
    public class RemoteConnection
    {
        [XmlAttribute]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        [XmlAttribute]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        #region private fields

        /// <summary>
        /// Each new connection starts with a fresh Guid. When XmlSerializer reads a Guid attribute,
        /// that value replaces the fresh one.
        /// </summary>
        private Guid _guid = Guid.NewGuid();
        private string _name;
        private string _url;
        /// <summary>
        /// Stays false unless set or read as true, so a connection is not the default by default.
        /// </summary>
        private bool _isDefault;

        #endregion
    }
}
