using System.Reflection;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A reference of a third-party plug-in to a product assembly that is not valid.
    /// </summary>
    public class InvalidGarletorAssemblyReference
    {
        public InvalidGarletorAssemblyReference(AssemblyName assemblyReference, GarletorAssemblyReferenceError validationError)
        {
            AssemblyReference = assemblyReference;
            ValidationError = validationError;
        }

        /// <summary>
        /// Gets the reference as the plug-in makes it.
        /// </summary>
        public AssemblyName AssemblyReference { get; private set; }

        /// <summary>
        /// Gets why the reference is not valid.
        /// </summary>
        public GarletorAssemblyReferenceError ValidationError { get; private set; }
    }
}
