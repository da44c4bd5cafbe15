using System;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Base of attributes that add information to an extension: they sit on the same type as its
    /// <see cref="ExtensionAttribute"/> and come with it in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public abstract class AuxiliaryExtensionAttribute : Attribute
    {
        /// <summary>
        /// Checks the attribute against the extension it belongs to; problems go to the context.
        /// </summary>
        public virtual void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }
    }
}
