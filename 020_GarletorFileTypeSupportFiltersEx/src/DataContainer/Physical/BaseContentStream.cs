/*
 * Defines an abstract physical resource that holds a single BaseProperty. When it is visited for
 * physical-to-logical conversion it does nothing, so any content-specific behaviour has to come
 * from a derived class.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical
{
	public abstract class BaseContentStream : Resource
	{
        /// <summary>
        /// Stays null until a caller assigns it, and the getter hands back the stored reference.
        /// </summary>
        private BaseProperty _property = null;
        public BaseProperty Property
        {
            get { return this._property; }
            set { this._property = value; }
        }

		/// <summary>
		/// Ignores both arguments, so the visitor is never called back from a content stream at
		/// this level.
		/// </summary>
		public override void Accept (IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
        }
        public override void Accept (){throw new System.Exception("The method or operation is not implemented.");}
		public override void HasContent (bool value){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContext (string contextName, Resource value){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContextList (string listName, System.Collections.ArrayList listValue){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContextTable (string listName, System.Collections.Specialized.OrderedDictionary tblValue){throw new System.Exception("The method or operation is not implemented.");}
	}
}
