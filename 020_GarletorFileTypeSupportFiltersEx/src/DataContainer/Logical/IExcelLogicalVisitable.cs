using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
    /// <summary>
    /// This is an interface which will be implemented by LogicalMarkup. Through this interface, one is able to 
    /// associate the Logical markup with Visitor object.
    /// </summary>
    public interface IExcelLogicalVisitable:IExcelLogicalMarkup
    {
        /// <summary>
        /// Used on the single-tree output pass.
        /// </summary>
        void Accept(IExcelBuildOutputVisitor buildOutputVisitor);
        /// <summary>
        /// Used when source and target trees are walked together; trgPresentationWrapper is the
        /// target node that pairs with this source node.
        /// </summary>
        void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper);
    }
}
