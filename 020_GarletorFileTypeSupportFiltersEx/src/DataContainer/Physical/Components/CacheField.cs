using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    /// <summary>
    /// This class will have all the internal fields those are declared in the SlicerCache.xml
    /// </summary>
    public class CacheField : Resource
    {
        /// <summary>
        /// Propagated to every registered slicer cache on each set, so caches added after the name
        /// is set do not get it until the name is set again.
        /// </summary>
        string name;
        private int _itemsCount;
        IList<SlicerCache> slicerFieldList;

        /// <summary>
        /// name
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
                // The list is null until AddSlicerCaches runs; setting the name before that only
                // stores it.
                if(slicerFieldList != null)
                {
                    foreach (SlicerCache slicerCache in slicerFieldList)
                    {
                        slicerCache.SourceName = name;
                    }
                }
            }
        }

        /// <summary>
        /// locationid
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// count
        /// </summary>
        public string ItemsCount
        {
            get
            {
                return _itemsCount.ToString();
            }
            set
            {
                // Text that is not a valid integer leaves the count at 0, because TryParse writes
                // 0 on failure, so "abc" reads back as "0".
                Int32.TryParse(value, out _itemsCount);
            }
        }

        /// <summary>
        /// A collection of unique shared values for a cache field.
        /// </summary>
        public ArrayList SharedItem { get; set; }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the context and sets it to its corresponding field.
        /// </summary>
        /// <param name="contextName"></param>
        /// <param name="value"></param>
        public override void SetContext(string contextName, Resource value)
        {
            //Empty
        }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the context and sets it to its corresponding field.
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="listValue"></param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            //Empty
        }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the context and sets it to its corresponding field.
        /// </summary>
        /// <param name="tblName"></param>
        /// <param name="tblValue"></param>
        public override void SetContextTable(string tblName, OrderedDictionary tblValue)
        {
            //Empty
        }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the content and sets it to its corresponding field.
        /// </summary>
        /// <param name="value"></param>
        public override void HasContent(bool value)
        {
            //Empty
        }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the Visitor object and acceses the corresponding visitor method.
        /// </summary>
        /// <param name="plVisitor"></param>
        /// <param name="objPPtResource"></param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
        {
            //Empty
        }

        /// <summary>
        /// Declared Abstract Base class method,This method reads the Visitor object and acceses the corresponding visitor method.
        /// </summary>
        public override void Accept()
        {
            //Empty
        }

        /// <summary>
        /// Method to create an internal class structure based on tagname
        /// </summary>
        /// <param name="attribName"></param>
        /// <param name="attribVal"></param>
        /// <param name="attribType"></param>
        public override void SetAttribute(string attribName, string attribVal, string attribType)
        {
            if (attribName.Equals("ItemsCount"))
            {
                // Same parse rule as the ItemsCount setter: a value that does not parse becomes 0,
                // and no error is raised.
                Int32.TryParse(attribVal, out _itemsCount);
            }
            else
            {
                base.SetAttribute(attribName, attribVal, attribType);
            }
        }

        /// <summary>
        /// Method to get the attribute values of the internal fields
        /// </summary>
        /// <param name="attribName"></param>
        /// <returns></returns>
        public override string GetAttributeValue(string attribName)
        {
            // Keys are case-sensitive; "NAME" is upper case while "ItemsCount" is mixed case.
            if (attribName.Equals("NAME"))
            {
                return this.Name;
            }
            if (attribName.Equals("ItemsCount"))
            {
                return _itemsCount.ToString();
            }
            if (attribName.Equals("SharedItemNode"))
            {
                StringBuilder sfSharedItem = new StringBuilder();
                if (SharedItem != null && SharedItem.Count > 0)
                {
                    foreach (object item in this.SharedItem)
                    {
                        // The cast throws if a shared item is not a string. Entities are converted
                        // first so the value fits in an XML attribute.
                        string val = Common.Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote((string)item);
                        // CRLF is written as _x000a_, the escape spreadsheet XML uses for a line
                        // feed; a bare LF or CR is left unchanged. Example: "a\r\nb" becomes
                        // v="a_x000a_b".
                        sfSharedItem.Append(string.Format("<s v=\"{0}\"/>", val.Replace("\r\n", "_x000a_")));
                    }
                }
                // An empty or null SharedItem list yields an empty string, with no placeholder
                // element.
                return sfSharedItem.ToString();
            }
            // Any other attribute name returns an empty string instead of asking the base class.
            return "";
        }

        /// <summary>
        /// Method to add slicer caches
        /// </summary>
        /// <param name="iList"></param>
        public void AddSlicerCaches(IList<SlicerCache> iList)
        {
            if (slicerFieldList == null)
            {
                slicerFieldList = new List<SlicerCache>();
            }
            // Appends without removing duplicates, so adding the same cache twice registers it
            // twice; a null iList throws. The added caches do not receive the current name until
            // Name is set.
            IEnumerator<SlicerCache> e = iList.GetEnumerator();
            while (e.MoveNext())
            {
                slicerFieldList.Add(e.Current);
            }
        }
    }
}
