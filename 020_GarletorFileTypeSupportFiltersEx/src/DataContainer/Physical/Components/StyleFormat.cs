namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold style format values
    /// </summary>
    public class StyleFormat : Resource
    {
        /// <summary>
        /// Holds character formatting object
        /// </summary>
        private CharFormatting _charFormat;

        /// <summary>
        /// Gets or sets character format object
        /// </summary>
        public CharFormatting CharFormat
        {
            get { return _charFormat; }
            set { _charFormat = value; }
        }

        /// <summary>
        /// Set the Context
        /// </summary>
        /// <param name="contextName">Context Name</param>
        /// <param name="value">Value for the context</param>
        public override void SetContext(string contextName, Resource value)
        {
            // The character format is created only once, so a second "CharFormatting" context
            // reuses and fills the same object.
            if (contextName.Equals("CharFormatting"))
            {
                if (_charFormat == null)
                {
                    _charFormat = new CharFormatting();
                }
                
                value = _charFormat;
            }

            _contextObj = value;
        }

        /// <summary>
        /// Set the Context List
        /// </summary>
        /// <param name="listName">Context List Name</param>
        /// <param name="listValue">Context List Value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // Every member below throws. Only SetContext may be used on a StyleFormat, so it must
            // not be sent through the list, table, content or visit steps.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Context Table
        /// </summary>
        /// <param name="tblName">Table Name</param>
        /// <param name="tblValue">Table value</param>
        public override void SetContextTable(string tblName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Set the contents of Comments
        /// </summary>
        /// <param name="value">Contents</param>
        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Accpet the File Visitor
        /// </summary>
        /// <param name="plVisitor">PlVistor</param>
        /// <param name="objPPtResource">Resource object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
        {
            // Visiting a StyleFormat always throws, so callers must not dispatch it to the
            // conversion visitor.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Accept method
        /// </summary>
        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
