/*
 * Resolves the implementation type named by an automatic task template, and the string resources
 * in that type's assembly, caching both in static dictionaries keyed by the template Guid. The
 * resource lookup resolves the type first, so the type cache is always filled before the resource
 * cache for the same template. The display name goes through both caches. If the resources have no
 * entry for the display name, it falls back to the XML template's name.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;

namespace Garletor.ProjectApi.Implementation
{
    class AutomaticTaskImplementationTypeCache
    {
        private const string AUTOMATICTASKDISPLAYNAME_KEY = "AutomaticTaskDisplayName";
        /// <summary>
        /// Only successful lookups are stored, because LoadAutomaticTaskType throws before the
        /// assignment below; a template whose type fails to load is retried on every call.
        /// </summary>
        private static Dictionary<Guid, Type> _automaticTaskTypes = new Dictionary<Guid, Type>();
        /// <summary>
        /// Keyed per template, not per assembly, so two templates implemented in one assembly each
        /// get their own ResourceManager.
        /// </summary>
        private static Dictionary<Guid, ResourceManager> _resourceManagers = new Dictionary<Guid, ResourceManager>();
        
        
        public static Type GetAutomaticTaskImplementationType(AutomaticTaskTemplate template)
        {
            Type t;
            if (!_automaticTaskTypes.TryGetValue(template.Guid, out t))
            {
                t = LoadAutomaticTaskType(template);
                _automaticTaskTypes[template.Guid] = t;
            }
            return t;
        }

        public static ResourceManager GetAutomaticTaskResourceManager(AutomaticTaskTemplate template)
        {
            Type t = GetAutomaticTaskImplementationType(template);
            ResourceManager resourceManager;
            if (!_resourceManagers.TryGetValue(template.Guid, out resourceManager))
            {
                // The base name is the assembly's simple name plus ".StringResources"; for an
                // assembly named "Tasks.Impl" that is "Tasks.Impl.StringResources". The resources
                // are not read here, only when GetString is called.
                resourceManager = new ResourceManager(t.Assembly.GetName().Name + ".StringResources", t.Assembly);
                _resourceManagers[template.Guid] = resourceManager;
            }
            return resourceManager;
        }

        public static string GetAutomaticTaskDisplayName(AutomaticTaskTemplate template)
        {
            string displayName = GetAutomaticTaskResourceManager(template).GetString(AUTOMATICTASKDISPLAYNAME_KEY);
            // GetString returns null when the key is absent, which selects the XML template name.
            return displayName ?? template.XmlTaskTemplate.Name;
        }

        private static Type LoadAutomaticTaskType(AutomaticTaskTemplate template)
        {
            string implementationTypeName = template.ImplementationTypeName;

            try
            {
                // A type name that is not assembly-qualified is searched only in the calling
                // assembly and mscorlib; this overload returns null rather than throwing when
                // nothing is found.
                Type t = Type.GetType(implementationTypeName);

                if (t == null)
                {
                    throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_CouldNotLoadType, template.Name, implementationTypeName));
                }

                // The interface is matched by its simple name string.
                if (t.GetInterface("IAutomaticTaskImplementation") == null)
                {
                    throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_TypeIsNoIAutomaticTaskImplementation, implementationTypeName, template.Name));
                }
                
                return t;
            }
            catch (Exception ex)
            {
                // This catch also wraps the two exceptions thrown above, so every failure reaches
                // callers with the CouldNotLoadType message; the specific cause is kept as the
                // inner exception.
                throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_CouldNotLoadType, 
                    template.XmlTaskTemplate.Name, implementationTypeName), ex);
            }
        }
    }

}
