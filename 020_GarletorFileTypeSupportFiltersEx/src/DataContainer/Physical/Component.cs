/*
 * Abstract resource base whose working behavior is choosing the inherited _contextObj: SetContext
 * stores either a new component picked by name or the caller's own value.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical
{
    using System.Collections;
    using System;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
    using System.Collections.Specialized;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    public abstract class Component : Resource
    {
        public BaseProperty property;
        /// <summary>
        /// Starts as an empty list, so readers see zero authors rather than null.
        /// </summary>
        public ArrayList authorList = new ArrayList();
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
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
        /// For example "CharProperty" discards the passed value and stores a new CharProperty,
        /// while a null, empty or unmatched name stores value unchanged.
        /// </summary>
        public override void SetContext(string contextName, Resource value)
        {
            if (!string.IsNullOrEmpty(contextName))
            {
                // Matching is ordinal and case-sensitive, so "charproperty" falls through to the
                // caller's value.
                if (contextName.Equals("HeaderFooterSummay"))
                {
                    value = new HeaderFooterSummay();
                }
                else if (contextName.Equals("CharProperty"))
                {
                    value = new CharProperty();
                }
                else if (contextName.Equals("HeaderFooterDetail"))
                {
                    value = new HeaderFooterDetail();
                }
            }
            // Reached on every path, so _contextObj is always overwritten, with null when value is
            // null and no name matches.
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetAttribute(string attributeName, string attributeVal, string attributeType)
        {
        }

        public override void SetAttribute(object node)
        {
        }
    }
}
