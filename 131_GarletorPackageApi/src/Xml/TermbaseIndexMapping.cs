/*
 * Maps one language to the termbase index that holds it, with both values stored as XML
 * attributes.
 */
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// The index of a termbase that holds a language.
    /// </summary>
    public class TermbaseIndexMapping
    {
        [XmlAttribute]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        [XmlAttribute]
        public string Index
        {
            get { return _index; }
            set { _index = value; }
        }

        #region private fields

        /// <summary>
        /// Both values stay null until they are set, and XmlSerializer writes no attribute for a
        /// null string.
        /// </summary>
        private string _language;
        private string _index;

        #endregion
    }
}
