/*
 * Holds the alternative text of a physical element as a plain string. Accepting a conversion
 * visitor does nothing, and the remaining Resource overrides throw System.Exception, so the object
 * only carries data for other code to read.
 */
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Collections;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public class AltTextProperty : BaseProperty
	{
		#region Public Properties

		private string _content;

		/// <summary>
		/// Stored and returned as given; unlike HyperlinkProperty.Location, no entity conversion is
		/// applied on set.
		/// </summary>
		public string Content
		{
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}
		#endregion Public Properties

		/// <summary>
		/// Visiting this property produces no output and leaves the visitor and wrapper untouched.
		/// </summary>
		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
		}

		public override void Accept()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void HasContent(bool value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContext(string contextName, Resource value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
	}
}
