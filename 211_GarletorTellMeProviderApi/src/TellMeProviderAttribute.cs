using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.TellMe.ProviderApi
{
    /// <summary>
    /// Marks an <see cref="ITellMeProvider"/> for the plug-in framework. Providers are marked without an id or a
    /// name, so they are known by their type.
    /// </summary>
    [ExtensionPointInfo("TellMe Providers", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TellMeProviderAttribute : ExtensionAttribute
    {
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            if (string.IsNullOrEmpty(Id))
            {
                Id = info.ExtensionType.FullName;
            }
            if (string.IsNullOrEmpty(Name))
            {
                Name = info.ExtensionType.Name;
            }
            base.Validate(info, context);
        }
    }
}
