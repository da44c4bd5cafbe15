namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold the OLE Object Summary
    /// </summary>
    public class OLEObjectSummary : Component
    {
        /// <summary>
        /// OLE Object id
        /// </summary>
        private string _id;

        /// <summary>
        /// OLE Object Hyperlink
        /// </summary>
        private ObjectHyperLink _hyperlink;

        /// <summary>
        /// OLE Object AltText
        /// </summary>
        private AltTextProperty _altText;

        /// <summary>
        /// Gets or sets Ole Object Id
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets Object hyperlink
        /// </summary>
        public ObjectHyperLink Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        /// <summary>
        /// Gets or sets AltText
        /// </summary>
        public AltTextProperty AltText
        {
            get { return _altText; }
            set { _altText = value; }
        }

        /// <summary>
        /// Sets context connected with the current instance combining the context name passed
        /// and the instance of resource
        /// </summary>
        /// <param name="contextName">The context name is alt text or hyperlink</param>
        /// <param name="value">Resource passed</param>
        public override void SetContext(string contextName, Resource value)
        {
            if (contextName.Equals("AltTextProperty"))
            {
                // A fresh object is created on each call, so a second alt text context replaces
                // the first one rather than adding to it.
                _altText = new AltTextProperty();
                value = _altText;
            }
            else if (contextName.Equals("ObjectHyperLink"))
            {
                _hyperlink = new ObjectHyperLink();
                value = _hyperlink;
            }

            // When the name matches, the caller's value is replaced by the new property object, so
            // later parsing fills the field this summary holds; any other name keeps the value
            // that was passed in.
            _contextObj = value;
        }

        /// <summary>
        /// Accepting visitor
        /// </summary>
        /// <param name="plVisitor">The object will accept plVisitor and call VisitOLEObject()</param>
        /// <param name="objResource">Resource wrapper object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            if (plVisitor != null)
            {
                // A null visitor is ignored and nothing is converted.
                plVisitor.VisitOLEObject(this, objResource);
            }
        }

        /// <summary>
        /// Method to retrieve the OLE Object XML String
        /// </summary>
        /// <param name="type">String type</param>
        /// <returns>XML String</returns>
        public string GetOLEXmlString(string type)
        {
            // Each type contributes only its own part; an unknown type, or a missing alt text or
            // hyperlink, yields an empty string rather than null.
            string strObjectXml = string.Empty;
            if (type.Equals("alt"))
            {
                if (AltText != null)
                {
                    strObjectXml = strObjectXml + AltText.Content;
                }
            }

            // Title and href both come from the hyperlink, so with no hyperlink both return empty
            // even if alt text is present.
            if (Hyperlink != null)
            {
                if (type.Equals("title"))
                {
                    if (Hyperlink.ScreenTip != null)
                    {
                        strObjectXml = strObjectXml + Hyperlink.ScreenTip;
                    }
                }

                if (type.Equals("href"))
                {
                    if (Hyperlink.Target != null)
                    {
                        strObjectXml = strObjectXml + Hyperlink.Target;
                    }
                }
            }

            return strObjectXml;
        }
    }
}
