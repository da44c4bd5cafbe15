/*
 * Holds a chart's parsed parts (a summary, a keyed table of reference objects and a list of
 * absolute references) and routes them to the conversion visitor. During parsing, SetContext and
 * SetContextTable choose or create the object or table that the next parsed data goes into, and
 * store it in the inherited _contextObj and _contextTable. Accept then hands the whole object to
 * the visitor's VisitChart.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using FactoryResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;
using FactoryResourceWrapper=Garletor.FileTypeSupport.Filters.Excel.Factory.ResourceWrapper;
using System.Collections.Specialized;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class ChartObject : BaseFileSystem
    {
        /// <summary>
        /// One summary per chart: SetContext creates it on first use and returns the same instance
        /// on every later "Chartsummary" request.
        /// </summary>
        private ChartSummary _chartSummary;
        private OrderedDictionary _refObjectCollection;
        /// <summary>
        /// Nothing in this class fills this list; it is set and read only through the property.
        /// </summary>
        private ArrayList _absoluteReferenceList;
        public ChartSummary ChartSummary
        {
            get { return _chartSummary; }
            set { _chartSummary = value; }
        }
        public OrderedDictionary RefObjectCollection
        {
            get { return _refObjectCollection; }
            set { _refObjectCollection = value; }
        }

        public ArrayList AbsoluteReferenceList
        {
            get { return _absoluteReferenceList; }
            set { _absoluteReferenceList = value; }
        }

        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, FactoryResourceWrapper objResource)
        {
            // A null visitor makes Accept do nothing rather than throw.
            if (plVisitor != null)
            {
                plVisitor.VisitChart(this, objResource);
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

        public override void SetContext(string contextName, FactoryResource value)
        {
            // Names are compared ordinally and case-sensitively, so only the exact spelling
            // "Chartsummary" selects the summary.
            if (contextName.Equals("Chartsummary"))
            {
                if (_chartSummary == null)
                {
                    _chartSummary = new ChartSummary();
                }
                // Reassigning the parameter does not reach the caller; the chosen object is
                // visible only through _contextObj.
                value = _chartSummary;
            }
            else if (contextName.Equals("RefObject"))
            {
                // Each "RefObject" context gets a new instance, unlike the shared summary; any
                // other name stores the caller's value unchanged, even null.
                value = new RefObject();
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            if (listName.Equals("REF_OBJECT_COLLECTION"))
            {
                // Created lazily once, so every later "REF_OBJECT_COLLECTION" call returns the
                // same table and entries accumulate in it.
                if (RefObjectCollection == null)
                {
                    RefObjectCollection = new OrderedDictionary();
                }
                tblValue = RefObjectCollection;
            }
            _contextTable = tblValue;
        }

    }
}
