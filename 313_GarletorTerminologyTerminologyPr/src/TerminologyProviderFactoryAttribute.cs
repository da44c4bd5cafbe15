/*
 * Marks a class as a terminology provider factory extension, at most one per class, with only the
 * base attribute's validation.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    [ExtensionPointInfo("Terminology Provider Factories",
                        ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TerminologyProviderFactoryAttribute : ExtensionAttribute
    {
    }
}
