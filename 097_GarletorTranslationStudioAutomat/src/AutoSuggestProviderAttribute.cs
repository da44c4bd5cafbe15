/*
 * Marks a class as an extension for the extension point declared here as "Integration Api
 * Extension", adding nothing beyond the ExtensionAttribute base.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    [ExtensionPointInfo("Integration Api Extension", ExtensionPointBehavior.Static)]
    public class AutoSuggestProviderAttribute:ExtensionAttribute
    {
        public AutoSuggestProviderAttribute()
        {
            
        }

        /// <summary>
        /// Passes id, name and description straight to the base.
        /// </summary>
        public AutoSuggestProviderAttribute(string id, string name, string description)
            :base(id, name, description)
        {
            
        }
        
    }
}
