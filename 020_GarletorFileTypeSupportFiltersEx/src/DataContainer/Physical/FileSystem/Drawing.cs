/*
 * Collects the shapes of a drawing part and passes itself to the visitor's VisitDrawing. While
 * parsing, SetContext turns each of eight element names into a fresh shape-like component, such as
 * a picture, chart, group or WordArt. SetContextList points the inherited context list at the
 * single shape collection. The class itself does not place components into that list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using OpfResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;
using OpfResourceWrapper=Garletor.FileTypeSupport.Filters.Excel.Factory.ResourceWrapper;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the Drawing physical object.
    /// </summary>
    public class Drawing : BaseFileSystem
    {
        #region Member variables

        /// <summary>
        /// Created once on the first "SHAPE_COLLECTION" request and reused after that, so every
        /// shape kind ends up in one ordered list.
        /// </summary>
        private ArrayList _shapeCollection;

        #endregion

        #region Properties

        public ArrayList ShapeCollection
        {
            get { return _shapeCollection; }
            set { _shapeCollection = value; }
        }

        #endregion

        /// <summary>
        /// This implementation asks back to the physical to logical visitor to perform the job. This is known
        /// as double dispatch mechanism.
        /// </summary>
        ///<param name="plVisitor">Visitor object of the physical to logical conversion </param>
        ///<param name="objResource">The coresponding logical object of the visitor</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, OpfResourceWrapper objResource)
        {
            // A null visitor makes Accept a no-op.
            if (plVisitor != null)
            {
                plVisitor.VisitDrawing(this, objResource);
            }
        }

        #region IResourceCreator Members

        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContext(string contextName, OpfResource value)
        {
            // Names are matched exactly and case-sensitively; an unmatched name leaves the
            // caller's value, which may be null, as the context object.
            if (contextName.Equals("Shape"))
            {
                value = new Shape();
            }
            else if (contextName.Equals("TextBox"))
            {
                value = new TextBox();
            }
            else if (contextName.Equals("Picture"))
            {
                value = new Picture();
            }
            else if (contextName.Equals("ConnectionShape"))
            {
                value = new ConnectionShape();
            }
            else if (contextName.Equals("Chart"))
            {
                value = new Chart();
            }
            else if (contextName.Equals("SmartArt"))
            {
                value = new SmartArt();
            }
            else if(contextName.Equals("ShapeGroup"))
            {
                value = new ShapeGroup();
            }
            else if (contextName.Equals("WordArt"))
            {
                value = new WordArt();
            }

            // The reassigned parameter stays local; _contextObj is the only way the chosen
            // component reaches the caller.
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            if (listName.Equals("SHAPE_COLLECTION"))
            {
                if (ShapeCollection == null)
                {
                    ShapeCollection = new ArrayList();
                }
                listValue = ShapeCollection;
            }
            // Any other list name passes the caller's list through unchanged.
            _contextList = listValue;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
