using System.Linq;

using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.Excel.Factory
{
    /* 
     * Every filter may support several versions of Office, and within each version
     * there will be different schemas to handle. A factory will allow the filter 
     * chain to be built based on the schema as required. This will avoid the need 
     * to perform switch statements to ensure the correct classes are called based 
     * on the version of the input file. The same applies when converting back to 
     * native format. It allows extensions to the existing classes without having 
     * to rewrite it. Each Filter will have a static factory class that will create
     * the filter chain as required in the visitor. There should be no need to derive
     * from the factory classes because classes defined as part of the chain will have 
     * no knowledge of the version of OOXML the file is based on. This should make 
     * deriving much easier and reduce the amount of code to add a new supported 
     * version.
    */
    public abstract class FilterFactory
    {
        /// <summary>
        /// The string selects which version-specific resource the concrete factory builds, so
        /// callers never branch on the workbook version themselves.
        /// </summary>
        public abstract Resource GetAbstractResource(string resourceType);

        public abstract Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileParser.DocumentParser GetServiceController();

        public abstract Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical.IPhysicalToLogicalConversionVisitor GetPhysicalVisitor();

        /// <summary>
        /// Overloads go from no context up to a navigator, a parent wrapper and a shape flag; each
        /// builds the wrapper named by wrapperType at that depth.
        /// </summary>
        public abstract ResourceWrapper GetWrapper(string wrapperType);

        public abstract ResourceWrapper GetWrapper(XPathNavigator navObj, string wrapperType);

        public abstract ResourceWrapper GetWrapper(XPathNavigator navObj, ResourceWrapper resWrap, 
            string wrapperType);

        /// <summary>
        /// isShape lets one wrapper type be built differently when the node belongs to a shape
        /// rather than a cell.
        /// </summary>
        public abstract ResourceWrapper GetWrapper(XPathNavigator navObj, 
            ResourceWrapper resWrap, string wrapperType, bool isShape);
    }
}
