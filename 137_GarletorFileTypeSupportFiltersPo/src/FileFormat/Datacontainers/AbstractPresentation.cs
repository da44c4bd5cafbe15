/*
 * A presentation container holding two lists, Items and RefItems, that are created on demand.
 * SetContextList picks one by name, creates it on first use, and points ContextList or RefList at
 * it, while unknown names change nothing. GetItems returns Items, which stays null until "Items"
 * has been selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers
{
    internal abstract class AbstractPresentation : AbstractContainer
    {
        #region Properties

        public ArrayList Items { get; set; }

        public ArrayList RefItems { get; set; }

        #endregion

        #region Construct, destruct

        protected AbstractPresentation() : base()
        {
        }

        #endregion

        #region Methods

        /// <param name="listName"></param>
        public override void SetContextList(string listName)
        {
            if (listName.Equals("Items"))
            {
                // The existing list is reused, so selecting it again keeps its earlier contents.
                if (null == Items)
                {
                    Items = new ArrayList();
                }
                ContextList = Items;
                return;
            }

            if (listName.Equals("RefItems"))
            {
                if (null == RefItems)
                {
                    RefItems = new ArrayList();
                }
                RefList = RefItems;
                return;
            }
        }

        /// <summary>
        /// GetItems
        /// </summary>
        /// <returns></returns>
        public override IList GetItems()
        {
            // This returns null when SetContextList("Items") has never been called and Items was
            // not assigned directly.
            return Items;
        }

        #endregion
    }
}
