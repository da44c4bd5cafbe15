namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System.Collections;
    using System.Collections.Specialized;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold a table part reference
    /// </summary>
    public class TablePart : Resource
    {
        /// <summary>
        /// Relationship id of the table part; nothing else is stored.
        /// </summary>
        private string _rId;
        /// <summary>
        /// Gets or sets relationship id
        /// </summary>
        public string RId
        {
            // All the context and accept members are empty, so a table part is never converted and
            // ignores any child element.
            get { return _rId; }
            set { _rId = value; }
        }

        /// <summary>
        /// Method to set context
        /// </summary>
        /// <param name="contextName">Name of the context</param>
        /// <param name="value">Resource object</param>
        public override void SetContext(string contextName, Resource value)
        {
           
        }

        /// <summary>
        /// Method to set context list
        /// </summary>
        /// <param name="listName">Name of the list</param>
        /// <param name="listValue">List object</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
        }

        /// <summary>
        /// Method to set context table
        /// </summary>
        /// <param name="tblName">Name of the table</param>
        /// <param name="tblValue">Table object</param>
        public override void SetContextTable(string tblName, OrderedDictionary tblValue)
        {
        }

        /// <summary>
        /// Method to state that object has content
        /// </summary>
        /// <param name="value">a flag true or false</param>
        public override void HasContent(bool value)
        {
        }

        /// <summary>
        /// Method to accept the visitor object froom the factory
        /// </summary>
        /// <param name="plVisitor">plVisitor object</param>
        /// <param name="objPPtResource">resource wrapper object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
        {            
        }

        /// <summary>
        /// Method to accept the visitor object
        /// </summary>
        public override void Accept()
        {
        }
    }
}
