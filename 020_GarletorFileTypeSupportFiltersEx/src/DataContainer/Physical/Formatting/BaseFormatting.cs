/*
 * Abstract base for formatting resources in the physical data container, built on the factory
 * Resource type. Every Resource override here throws System.Exception, so a concrete formatting
 * class reached through context setup, content flags or visitor acceptance has to override the
 * matching method itself.
 */
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Collections;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting
{
	public abstract class BaseFormatting : Garletor.FileTypeSupport.Filters.Excel.Factory.Resource
	{
		/// <summary>
		/// No context name is routed here; any call throws, whereas CharProperty and
		/// ParagraphProperty store the resolved object.
		/// </summary>
		public override void SetContext(string contextName, Garletor.FileTypeSupport.Filters.Excel.Factory.Resource value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextList(string listName, System.Collections.ArrayList listValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContextTable(string tblName, System.Collections.Specialized.OrderedDictionary tblValue)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void HasContent(bool value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void Accept()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
	}
}
