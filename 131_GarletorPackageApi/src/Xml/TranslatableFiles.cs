/*
 * Holds the source items to translate; XmlElement makes each list entry serialize as a repeated
 * SourceItem element with no wrapping list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    public class TranslatableFiles : PackageObject
    {
        [XmlElement(ElementName = "SourceItem")]
        public List<SourceItem> SourceItem
        {
            get { return _sourceItem; }
            set { _sourceItem = value; }
        }

        #region private fields

        private List<SourceItem> _sourceItem = new List<SourceItem>();

        #endregion
    }
}
