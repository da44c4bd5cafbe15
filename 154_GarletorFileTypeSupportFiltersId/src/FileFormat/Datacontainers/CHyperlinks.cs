using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CHyperlinkDestination : AItemReference
    {
        public CHyperlinkDestination(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
        /// <summary>
        /// Gets the source Id for the hyperlink destinations.
        /// </summary>
        public string SourceId { get; set; }


        /// <summary>
        /// Gets the Id attribute of the hyperlink destination element.
        /// </summary>
        public string HyperlinkID { get; set; }
        
        /// <summary>
        /// Gets the Name attribute of the hyperlink destination element.
        /// </summary>
        public string HyperlinkName { get; set; }

     
        /// <summary>
        /// Gets the internal URI attribute value of the hyperlink destination element.
        /// </summary>
        public string HyperlinkValue { get; set; }

        /// <summary>
        /// Gets the Type attribute of the hyperlink destination element[Destination StructureElementProperties/UrlDestination].
        /// </summary>
        public string HyperlinkType { get; set; }
        
        /// <summary>
        /// This flag tracks whether the destination has already been exposed, so that it is not
        /// handed out a second time.
        /// </summary>
        public bool IsAlreadyExposed { get; set; }
    }

    public class CHyperlinks : AItemContainer
    {
        #region constructors
        public CHyperlinks(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Returns the string of all Hyperlinks xml outer xml
        /// </summary>
        public string HyperlinksXmlString { get; set; }

        /// <summary>
        /// The destination object and its id are separate properties, and neither one is set from
        /// the other here.
        /// </summary>
        public CHyperlinkDestination HyperlinkDestination { get; set; }

        public string HyperlinkDestinationID { get; set; }

        /// <summary>
        /// This is a plain settable counter. It is not kept in step with any collection in this
        /// class.
        /// </summary>
        public int ReferenceCount { get; set; }

        public bool NewCreated { get; set; }
        public int HyperlinkOrder { get; set; }

        #endregion properties
        public override void SetAttribute(XPathNavigator curNav)
        {
            // The whole element is stored as raw outer XML. No individual attributes are parsed
            // into properties here.
            HyperlinksXmlString = curNav.OuterXml;
        }
    }
}
