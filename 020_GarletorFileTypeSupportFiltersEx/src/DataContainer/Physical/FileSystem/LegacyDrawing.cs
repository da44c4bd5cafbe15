using System;
using System.Collections.Generic;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using OpfResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;
using OpfResourceWrapper=Garletor.FileTypeSupport.Filters.Excel.Factory.ResourceWrapper;
using System.Collections.Specialized;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the legacy drawing physical object.
    /// </summary>
    public class LegacyDrawing : BaseFileSystem
    {
        /// <summary>
        /// This implementation performs no conversion for legacy drawings.
        /// </summary>
        ///<param name="plVisitor">Visitor object of the physical to logical conversion </param>
        ///<param name="objResource">The coresponding logical object of the visitor</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, OpfResourceWrapper objResource)
        {
        }

        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// All context setters throw, so the parser must never route child records into this part.
        /// </summary>
        public override void SetContext(string contextName, OpfResource value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
