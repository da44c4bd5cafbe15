/*
 * Keeps a document's theme and two item lists that are created on first request. SetContextList
 * picks which list the inherited ContextList or RefList points to.
 */
using System;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers
{
    internal abstract class AbstractDocument : AbstractContainer
    {
        public AbstractTheme Theme { get; set; }

        public ArrayList Items { get; set; }

        public ArrayList RefItems { get; set; }

        /// <summary>
        /// listName must not be null. Any name other than "Items" or "RefItems" changes nothing,
        /// and an existing list is reused, so its earlier entries are kept.
        /// </summary>
        public override void SetContextList(string listName)
        {
            if (listName.Equals("Items"))
            {
                if (Items == null)
                {
                    Items = new ArrayList();
                }
                ContextList = Items;
            }
            else if (listName.Equals("RefItems"))
            {
                if (RefItems == null)
                {
                    RefItems = new ArrayList();
                }
                RefList = RefItems;
            }
        }
        
        /// <summary>
        /// Returns null until Items is assigned or SetContextList("Items") runs.
        /// </summary>
        public override IList GetItems()
        {
            return Items;
        }
    }
}
