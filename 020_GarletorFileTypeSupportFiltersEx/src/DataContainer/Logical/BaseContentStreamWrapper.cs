/*
 * Serves as an abstract ResourceWrapper base for content-stream wrappers, and both of its visitor
 * Accept overloads throw, so a subclass must override whichever one it is visited through.
 */
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
	/// <summary>
	/// Adds no state of its own; all data comes from ResourceWrapper.
	/// </summary>
	public abstract class BaseContentStreamWrapper : ResourceWrapper
	{
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

	}
}
