/*
 * Builds objects by name from a registry read out of an embedded resource, and the typed create
 * methods look names up through one shared FactoryService and cast the result.
 */
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Factories
{
    internal class FilterFactory : IFilterFactory
    {
        private readonly FactoryService _objSpringFrameWork;
        private const string OBJECTREGISTRY_FILE_NAME = "ObjectRegistry.xml";

        public FilterFactory()
        {
            // The registry is read once, here, and every later lookup uses it.
            var resourceStream = FilterUtil.GetEmbeddedFileStream(OBJECTREGISTRY_FILE_NAME);
            
            _objSpringFrameWork = new FactoryService(resourceStream);
        }

        public FileFormat.Common.AbstractResource CreatePhysicalInstance(string physicalInstanceName)
        {
            // A registered object of another type makes this cast throw.
            return (FileFormat.Common.AbstractResource)GetInstanceByName(physicalInstanceName);
        }

        public IVisitor CreateBuildOutputVisitor(string buildOutputVisitorName)
        {
            return (IVisitor)GetInstanceByName(buildOutputVisitorName);
        }

        public object GetInstanceByName(string name)
        {
            return _objSpringFrameWork.GetObject(name);
        }
    }
}
