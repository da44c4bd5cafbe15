/*
 * Holds a color definition read from an XML element. SetAttribute copies the element's Name, Space
 * and ColorValue attributes into properties, keeping the text as it appears.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CColor : AFormatingStyle
    {
        public CColor(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        #region Properties
        public string Space { get; set; }
        public string ColorValue { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// A missing or empty attribute leaves that property's earlier value in place, so repeated
        /// calls only overwrite what the new element supplies.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            //Name=
            string value = curNav.GetAttribute("Name", "");
            if (!string.IsNullOrEmpty(value)) { Name = value; }

            //Space=
            value = curNav.GetAttribute("Space", "");
            if (!string.IsNullOrEmpty(value)) { Space = value; }

            //ColorValue=
            value = curNav.GetAttribute("ColorValue", "");
            if (!string.IsNullOrEmpty(value)) { ColorValue = value; }
        }
        #endregion
    }
}
