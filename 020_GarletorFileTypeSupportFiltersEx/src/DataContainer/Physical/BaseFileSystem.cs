/*
 * Defines an abstract physical resource that groups public arrays of properties and components
 * with a relations table kept in an OrderedDictionary. The RelationsTable override only reads and
 * writes the private field. Visiting for physical-to-logical conversion does nothing here.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical
{
	public abstract class BaseFileSystem : Resource
	{
		#region Private Varaibles
		/// <summary>
		/// Backing store for RelationsTable, and null until set; an OrderedDictionary keeps
		/// insertion order and allows lookup by both key and index.
		/// </summary>
		private OrderedDictionary _relationCollection;
		#endregion

		#region Public Varaibles
		/// <summary>
		/// These fields have no initializer, so both arrays are null until assigned, and nothing
		/// here keeps their lengths or contents related.
		/// </summary>
		public BaseProperty[] Properties;
		public Component[] Components;
		#endregion

		/// <summary>
		/// The dictionary is stored and returned by reference, so changes a caller makes through
		/// the returned instance are seen by this object.
		/// </summary>
		public override OrderedDictionary RelationsTable
		{
			get
			{
				return this._relationCollection;
			}
			set
			{
				this._relationCollection = value;
			}
		}
		/// <summary>
		/// Empty, so a file system passes nothing to the visitor unless a subclass overrides this.
		/// </summary>
		public override void Accept (IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource) { }
		public override void Accept (){throw new System.Exception("The method or operation is not implemented.");}
		public override void HasContent (bool value){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContext (string contextName, Resource value){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContextList (string listName, System.Collections.ArrayList listValue){throw new System.Exception("The method or operation is not implemented.");}
		public override void SetContextTable (string listName, System.Collections.Specialized.OrderedDictionary tblValue){throw new System.Exception("The method or operation is not implemented.");}
	}
}
