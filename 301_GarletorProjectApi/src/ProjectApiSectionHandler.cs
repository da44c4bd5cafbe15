/*
 * Turns a .NET configuration section into an application factory: section attributes name an
 * assembly, by file path or by name, and a type inside it, which Create loads, instantiates and
 * returns as an IApplicationFactory.
 */
using System.Configuration;
using System.Xml;
using System.Reflection;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Extension to .Net configuration schema, specifically for the Project API
    /// </summary>
    public class ProjectApiSectionHandler : IConfigurationSectionHandler
    {
        private const string ATTRIBUTE_FACTORY_TYPE = "factoryType";
        private const string ATTRIBUTE_ASSEMBLY_PATH = "assemblyPath";
        private const string ATTRIBUTE_ASSEMBLY_NAME = "assemblyName";
        #region IConfigurationSectionHandler Members

        public object Create(object parent, object configContext, XmlNode section)
        {
            Assembly assembly;
            // The assemblyPath attribute takes precedence, and assemblyName is read only when no
            // path attribute is present.
            if (section.Attributes.GetNamedItem(ATTRIBUTE_ASSEMBLY_PATH) != null) //load from path
            {
                string assemblyPath = section.Attributes[ATTRIBUTE_ASSEMBLY_PATH].Value;
                assembly =Assembly.LoadFrom(assemblyPath);
            }
            else
            {
                string assemblyName = section.Attributes[ATTRIBUTE_ASSEMBLY_NAME].Value;
                assembly = Assembly.Load(assemblyName);
            }
            string factoryType = section.Attributes[ATTRIBUTE_FACTORY_TYPE].Value;
            // When the type name is not found this yields null, which the cast passes through
            // unchanged.
            object instance = assembly.CreateInstance(factoryType);
            return (IApplicationFactory)instance;
        }

        #endregion
    }
}
