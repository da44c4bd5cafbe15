/*
 * Gathers a sheet's comments and the list of comment authors during parsing, and hands them to the
 * visitor's VisitComment. SetContext returns a fresh comment collection, author or summary
 * component for the matching element name. SetContextList binds the inherited context list to one
 * of the two lists. SetContextTable passes the caller's table through untouched.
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
    /// This class is used to represent the Comments physical object.
    /// </summary>
    public class Comments : BaseFileSystem
    {
        #region Member variables

        private ArrayList _commentCollection;
        /// <summary>
        /// Replaced with a new empty list on each "AUTHORCOLLECTION" request, so an earlier author
        /// list is no longer held by this field.
        /// </summary>
        private ArrayList _authorList;

        #endregion

        #region Properties

        public ArrayList AuthorList
        {
            get { return _authorList; }
            set { _authorList = value; }
        }

        public ArrayList CommentCollection
        {
            get { return _commentCollection; }
            set { _commentCollection = value; }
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
            // A null visitor means no conversion and no exception.
            if (plVisitor != null)
            {
                plVisitor.VisitComment(this, objResource);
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
            // Qualified with Components because the CommentCollection property has the same name;
            // an unmatched name keeps the caller's value as the context object.
            if (contextName.Equals("CommentCollection"))
            {
                value = new Components.CommentCollection();
            }
            else if (contextName.Equals("CommentAuthor"))
            {
                value = new CommentAuthor();
            }
            else if (contextName.Equals("CommentSummary"))
            {
                value = new CommentSummary();
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            if (!listName.Equals("CommentCollection"))
            {
                if (_commentCollection == null)
                {
                    _commentCollection = new ArrayList();
                }
                listValue = _commentCollection;
            }
            // This check runs after the first one, so for "AUTHORCOLLECTION" the comment list is
            // created if missing, and then the fresh author list takes its place as the context
            // list.
            if (listName.Equals("AUTHORCOLLECTION"))
            {
                AuthorList = new ArrayList();
                listValue = AuthorList;
            }
            _contextList = listValue;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            // No names are recognised here; the given table, even null, becomes the context table.
            _contextTable = tblValue;
        }

        #endregion
    }
}
