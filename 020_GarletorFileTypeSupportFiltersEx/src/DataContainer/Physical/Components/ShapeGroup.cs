namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This Class is used to hold the ShapeGroup
    /// </summary>
    public class ShapeGroup : BaseShape
    {
        /// <summary>
        /// Instance member to hold shape group list
        /// </summary>
        private ArrayList _shapeGroupList;

        /// <summary>
        /// Gets or sets shape Group List object
        /// </summary>
        public ArrayList ShapeGroupList
        {
            get { return _shapeGroupList; }
            set { _shapeGroupList = value; }
        }

        /// <summary>
        /// Method to retrieve XmlString of hyperlink
        /// </summary>
        /// <returns>XmlString of hyperlink</returns>
        public override object GetHyperLinkXmlString()
        {
            StringBuilder sbHyperlink = new StringBuilder();
            if (Hyperlink != null)
            {
                sbHyperlink.Append(Hyperlink.GetHyperLinkXmlString());
            }

            return sbHyperlink;
        }
        
        /// <summary>
        /// Maps a child element name to a new object. Alt text, hyperlink and shape points are also
        /// kept on this group, while child shapes are only handed back as the context.
        /// </summary>
        public override void SetContext(string contextName, Resource value)
        {
            if (contextName.Equals("AltTextProperty"))
            {
                AltText = new AltTextProperty();
                value = AltText;
            }
            else if (contextName.Equals("ObjectHyperLink"))
            {
                Hyperlink = new ObjectHyperLink();
                value = Hyperlink;
            }
            else if (contextName.Equals("TextBox"))
            {
                // Child shapes built here are not stored by this method; they reach the group
                // through the shared list that SetContextList installs.
                value = new TextBox();
            }
            else if (contextName.Equals("SmartArt"))
            {
                value = new SmartArt();
            }
            else if (contextName.Equals("Chart"))
            {
                value = new Chart();
            }
            else if (contextName.Equals("ShapeGroup"))
            {
                value = new ShapeGroup();
            }
            else if (contextName.Equals("Picture"))
            {
                value = new Picture();
            }
            else if (contextName.Equals("ConnectionShape"))
            {
                value = new ConnectionShape();
            }
            else if (contextName.Equals("Shape"))
            {
                value = new Shape();
            }
            else if (contextName.Equals("ShapePoints"))
            {
                // Each call makes a new ShapePoints object, so the last anchor read wins.
                ShapePoints = new ShapePoints();
                value = ShapePoints;
            }
            
            // Unmatched names keep the value passed in.
            _contextObj = value;
        }

        /// <summary>
        /// Sets list connected with the current instance, combining the list 
        /// name passed and the list value
        /// </summary>
        /// <param name="listName">List name</param>
        /// <param name="listValue">List value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // if list of shape group list is being defined, then we have to update the shape group list 
            // collection (arraylist) in the shape object with the help of ArrayList.
            if (listName.Equals("ShapeGroupList"))
            {
                // Created on first use and then reused, so items from every call are appended to
                // one list.
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }
            else if (listName.Equals("TextBox"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }
            else if (listName.Equals("BaseShape"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }
            else if (listName.Equals("Picture"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }

            else if (listName.Equals("SmartArt"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }

            else if (listName.Equals("WordArt"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }
            else if (listName.Equals("Chart"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }
            else if (listName.Equals("ShapeGroup"))
            {
                if (_shapeGroupList == null)
                {
                    _shapeGroupList = new ArrayList();
                }

                listValue = _shapeGroupList;
            }

            // For any name not listed, the caller's list is kept and nothing is added to the
            // group.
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
        /// Accepting visitor
        /// </summary>
        /// <param name="plVisitor">The object will accept plVisitor and call VisitShapeGroup()</param>
        /// <param name="objResource">Resource wrapper object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            // A null visitor is ignored.
            if (plVisitor != null)
            {
                plVisitor.VisitShapeGroup(this, objResource);
            }
        }
    }
}
