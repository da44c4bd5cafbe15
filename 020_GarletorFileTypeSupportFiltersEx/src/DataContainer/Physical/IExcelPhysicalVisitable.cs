using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical
{
    /// <summary>
    /// This is an interface which will be implemented by all the physical object those
    /// accept visitors(e.g. SlideWrapper).
    /// </summary>
    public interface IExcelPhysicalVisitable
    {
        /// <summary>
        /// This method is used for native structure as in the native control
        /// word doc is extracted.
        /// This method will invoke visit method on the visitor class. 
        /// The visitor class will have all the function necessary to invoke accept in this class.
        /// </summary>
        /// <param name="plVisitor">
        /// Interface for phsical to logical visitor.
        /// </param>
        void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objPPtResource);

        /// <summary>
        /// The overload without arguments takes no visitor, unlike the one above it.
        /// </summary>
        void Accept();
    }
}
