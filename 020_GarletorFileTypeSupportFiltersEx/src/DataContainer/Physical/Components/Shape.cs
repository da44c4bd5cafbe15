namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold the basic shape elements
    /// </summary>
    public class Shape : BaseShape
    {
        /// <summary>
        /// Field to hold the container stream object
        /// </summary>
        private ArrayList _paragraphCollection;

        /// <summary>
        /// Field to hold Level collection of containerstream collection object
        /// </summary>
        private ArrayList _levelCollection;

        /// <summary>
        /// Gets or sets paragraph collection of the shape object for text in edit mode.
        /// </summary>
        public ArrayList ParagraphCollection
        {
            get { return _paragraphCollection; }
            set { _paragraphCollection = value; }
        }

        /// <summary>
        /// Gets or sets level collection of the shape object for text in edit mode.
        /// </summary>
        public ArrayList LevelCollection
        {
            get { return _levelCollection; }
            set { _levelCollection = value; }
        }

        /// <summary>
        /// Sets list connected with the current instance combining the list 
        /// name passed and the list value
        /// </summary>
        /// <param name="listName">List name</param>
        /// <param name="listValue">List value(array list)</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // if list of paragraph is being defined, then we have to update the paragraph collection in the 
            // shape object with the help of ArrayList.
            if (listName.Equals("PARA_COLLECTION"))
            {
                // The list is created once and reused, so paragraphs from later calls are appended
                // to the same collection.
                if (_paragraphCollection == null)
                {
                    _paragraphCollection = new ArrayList();
                }

                listValue = _paragraphCollection;
            }

            // Names other than "PARA_COLLECTION" keep the list that was passed in; the level
            // collection is never set here.
            _contextList = listValue;
        }

        /// <summary>
        /// Method to retrieve the XmlString of altText
        /// </summary>
        /// <returns>XmlString of altText</returns>
        public override object GetAlternativeTextXmlString()
        {
            // Returns an empty string, never null, when there is no alt text or it has no content.
            if (AltText != null && AltText.Content != null)
            {
                return AltText.Content;
            }

            return string.Empty;
        }

        /// <summary>
        /// Method to retrieve the XmlString of hyperlink
        /// </summary>
        /// <returns>XmlString of hyperlink</returns>
        public override object GetHyperLinkXmlString()
        {
            // Returns an empty builder when there is no hyperlink.
            StringBuilder sbHyperlink = new StringBuilder();
            if (Hyperlink != null)
            {
                sbHyperlink.Append(Hyperlink.GetHyperLinkXmlString());
            }

            return sbHyperlink;
        }

        /// <summary>
        /// Method to retrieve entire xml string
        /// </summary>
        /// <returns>XML string</returns>
        public override object GetXmlString()
        {
            return CreateXmlString();
        }

        /// <summary>
        /// Accepting visitor
        /// </summary>
        /// <param name="plVisitor">The object will accept plVisitor and call VisitShape()</param>
        /// <param name="objResource">Instance of ResourceWrapper</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            if (plVisitor != null)
            {
                plVisitor.VisitShape(this, objResource);
            }
        }

        /// <summary>
        /// Method to create xml string of paragraph collection
        /// </summary>
        /// <returns>XmlString</returns>
        private object CreateXmlString()
        {
            StringBuilder sbXmlString = new StringBuilder();
            // A shape with no paragraphs gives an empty builder. Each paragraph is rendered with
            // the "SHAPE" mode, in list order.
            if (_paragraphCollection != null)
            {
                // Every item must be a ContainerStream; any other type makes the foreach cast
                // throw.
                foreach (ContentStream.ContainerStream containerObj in _paragraphCollection)
                {
                    sbXmlString.Append(containerObj.GetXmlString("SHAPE"));
                }
            }

            return sbXmlString;
        }
    }
}
