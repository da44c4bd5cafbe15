/*
 * Turns string names into objects: both CreatePhysicalInstance overloads return an
 * AbstractResource, CreateBuildOutputVisitor returns an IVisitor, and GetInstanceByName returns a
 * plain Object.
 */
using System;

using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.FilterFramework;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.ResourceManager;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.Factories
{
    public interface IFilterFactory
    {
        AbstractResource CreatePhysicalInstance(String physicalInstanceName);

        IVisitor CreateBuildOutputVisitor(String buildOutputVisitorName);

        /// <summary>
        /// The result is typed only as Object, so callers must cast it, and a wrong cast fails at
        /// run time with InvalidCastException.
        /// </summary>
        Object GetInstanceByName(String name);

        AbstractResource CreatePhysicalInstance(String physicalInstanceName, String resourceType);
    }
}
