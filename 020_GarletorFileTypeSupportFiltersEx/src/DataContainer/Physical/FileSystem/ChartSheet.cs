/*
 * Collects the parts of a chart sheet while it is parsed: reference objects keyed in an ordered
 * table, and header and footer entries in a list. When parsing is done, it passes itself to the
 * visitor's VisitChartSheet. SetContext supplies a fresh component for each "RefObject" or
 * "HeaderFooter" element. SetContextList and SetContextTable point the inherited context list or
 * table at the sheet's own collections, creating each one on its first request.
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
    public class ChartSheet : BaseFileSystem
    {
        /// <summary>
        /// No context name in this class creates the summary; it is set only through the property.
        /// </summary>
        private ChartSummary _chartSummary;
        private OrderedDictionary _refObjectCollection;
        private ArrayList _headerFooter;

        public OrderedDictionary RefObjectCollection
        {
            get { return _refObjectCollection; }
            set { _refObjectCollection = value; }
        }

        public ArrayList HeaderFooter
        {
            get { return _headerFooter; }
            set { _headerFooter = value; }
        }

        public ChartSummary ChartSummary
        {
            get { return _chartSummary; }
            set { _chartSummary = value; }
        }

        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, OpfResourceWrapper objResource)
        {
            // With a null visitor the conversion is skipped without an exception.
            if (plVisitor != null)
            {
                plVisitor.VisitChartSheet(this, objResource);
            }
        }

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
            // Each matching element gets a new component; any other name stores the caller's value
            // as is, including null.
            if (contextName.Equals("RefObject"))
            {
                value = new RefObject();
            }
            else if (contextName.Equals("HeaderFooter"))
            {
                // Qualified with Components because this class's own HeaderFooter property has the
                // same name.
                value = new Components.HeaderFooter();
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            if (listName.Equals("HeaderFooter"))
            {
                // Because the list is created lazily, repeated "HeaderFooter" list requests all
                // share one list.
                if (_headerFooter == null)
                {
                    _headerFooter = new ArrayList();
                }
                listValue = _headerFooter;
            }
            // Only this field carries the choice out; the reassigned parameter is local to the
            // method.
            _contextList = listValue;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            if (listName.Equals("REF_OBJECT_COLLECTION"))
            {
                // Same lazy rule for the reference table: the first request creates it and later
                // ones reuse it.
                if (_refObjectCollection == null)
                {
                    _refObjectCollection = new OrderedDictionary();
                }
                tblValue = _refObjectCollection;
            }
            _contextTable = tblValue;
        }

    }
}
