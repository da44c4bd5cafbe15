using System;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Factories
{
    /// <summary>
    /// The Factory is used to create Instance. The default one is abstarct factory implementation.
    /// This one is final factory. The file name starts with AbstractFactory_ to create defined
    /// AbstractFactory class. After creating, it will set the actual created instance into base class.
    /// </summary>
    ///
    ///
    /// <remarks>
    /// IFilterFactory takes name of the class as input parameter and returns instance of that class.
    /// </remarks>
    public interface IFilterFactory
    {
        /// <summary>
        /// Creates an instance of the physical object with the name
        /// </summary>
        /// <param name="physicalInstanceName">string</param>
        /// <returns>AbstractResource</returns>
        AbstractResource CreatePhysicalInstance(string physicalInstanceName);

        /// <summary>
        /// Creates an instance of the build output visitor with the name.
        /// </summary>
        /// <param name="buildOutputVisitorName">string</param>
        /// <returns>IVisitor</returns>
        IVisitor CreateBuildOutputVisitor(string buildOutputVisitorName);

        /// <summary>
        /// Common method for getting unique instances from Framework.
        /// Added for efficiency.
        /// </summary>
        /// <param name="name">string</param>
        /// <returns>Object</returns>
        Object GetInstanceByName(string name);
    }
}
