using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A locator that sorts the plug-ins it finds into valid and invalid ones. The registry is
    /// built from the valid ones; a caller may move an invalid one into the valid list.
    /// </summary>
    public interface IValidatingPluginLocator : IPluginLocator, IDisposable
    {
        List<IPluginDescriptor> ValidatedDescriptors { get; }

        List<IPluginDescriptor> InvalidDescriptors { get; }
    }
}
