namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using Garletor.FileTypeSupport.Filters.Excel.Common;

    /// <summary>
    /// This class is used to hold the sheet name with cell reference
    /// </summary>
    public class SheetNameReference : Component
    {
        /// <summary>
        /// Content of the cell
        /// </summary>
        private string _content;

        /// <summary>
        /// Flag holding if the comments has been modified
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// xpath expression
        /// </summary>
        private bool _xpathExpression;

        /// <summary>
        /// Maintains whether tagref comes from shapeobject or not
        /// </summary>
        private bool _isItFromShapeObject;

        /// <summary>
        /// Gets or sets the Content of the cell
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Content of the cell is modified or not
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether xpath expression has been passed or not
        /// </summary>
        public bool XPathExpression
        {
            get { return _xpathExpression; }
            set { _xpathExpression = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether item comes from shape object or not
        /// </summary>
        public bool IsItFromShapeObject
        {
            get { return _isItFromShapeObject; }
            set { _isItFromShapeObject = value; }
        }

        /// <summary>
        /// Method to get xml string from Sheetnamereference object
        /// </summary>
        /// <returns>Xml String</returns>
        public override object GetXmlString()
        {
            // Null or empty content is returned unchanged, so the result may be null.
            if (string.IsNullOrEmpty(_content))
            {
                return _content;
            }

            // The converted text is written back into the field, so every call converts the
            // content again; calling this twice applies the entity conversion twice.
            if (_isItFromShapeObject)
            {
                // Text that came from a shape object is converted from XML entities to HTML
                // entities; all other text is converted from HTML entities to XML entities.
                _content = Utility.ConvertXMLEntityToHTMLEntityWithQUOT(_content);
            }
            else
            {
                _content = Utility.ConvertHTMLEntityToXMLEntity(_content);
            }

            return _content;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the formula has been updated 
        /// when updating the sheet name
        /// </summary>
        public bool IsFormulaUpdated
        {
            get;
            set;
        }
    }
}
