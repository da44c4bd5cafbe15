namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// Holds a slicer's name and caption. Only the caption is exposed as an attribute, and the
    /// context setters do nothing.
    /// </summary>
    public class Slicer : Resource
    {
        /// <summary>
        /// To store Name
        /// </summary>
        private string name;

        /// <summary>
        /// To store caption
        /// </summary>
        private string caption;

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets Caption
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Set the Context
        /// </summary>
        /// <param name="contextName">Context Name</param>
        /// <param name="value">Value for the context</param>
        public override void SetContext(string contextName, Resource value)
        {
        }

        /// <summary>
        /// Set the Context List
        /// </summary>
        /// <param name="listName">Context List Name</param>
        /// <param name="listValue">Context List Value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
        }

        /// <summary>
        /// Context Table
        /// </summary>
        /// <param name="tblName">Table Name</param>
        /// <param name="tblValue">Table value</param>
        public override void SetContextTable(string tblName, OrderedDictionary tblValue)
        {
        }

        /// <summary>
        /// Set the contents of Comments
        /// </summary>
        /// <param name="value">Contents</param>
        public override void HasContent(bool value)
        {
        }

        /// <summary>
        /// Accpet the File Visitor
        /// </summary>
        /// <param name="plVisitor">PlVistor</param>
        /// <param name="objPPtResource">Resource object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
        {
            if (plVisitor != null)
            {
                // A null visitor is ignored.
                plVisitor.VisitSlicer(this, objPPtResource);
            }
        }

        /// <summary>
        /// Accept method
        /// </summary>
        public override void Accept()
        {
        }

        /// <summary>
        /// Method to get the Attribute value for the given attribute name
        /// </summary>
        /// <param name="attribName">Attribute name</param>
        /// <returns>Attribute value</returns>
        public override string GetAttributeValue(string attribName)
        {
            // The match is exact and case sensitive, so only "CAPTION" returns a value and the
            // result may be null. Any other name gives an empty string.
            if (attribName.Equals("CAPTION"))
            {
                return caption;
            }

            return "";
        }
    }
}
