/*
 * Builds context-info objects from an injected properties factory, setting a short display code, a
 * display name and a description on each one. One method handles free-form XLIFF context entries
 * with a fixed code. The other maps group and translation-unit names, plus a set of context types,
 * to their own codes and localized descriptions. The factory is the only state the methods share.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    public class ContextInfoBuilder
    {
        private readonly IPropertiesFactory _propertiesFactory;

        public ContextInfoBuilder(IPropertiesFactory propertiesFactory)
        {
		_propertiesFactory = propertiesFactory;
        }

        /// <summary>
        /// A null contextName becomes "element" before the factory call, so the factory and
        /// DisplayName both receive that fallback. The description is passed through unchanged,
        /// even when it is null.
        /// </summary>
        internal virtual IContextInfo BuildForXliffContext(string contextName, string description)
        {
            if (contextName == null)
            {
                contextName = "element";
            }
            
            var contextInfo = _propertiesFactory.CreateContextInfo(contextName);
            contextInfo.DisplayCode = "CXT";
            contextInfo.DisplayName = contextName;
            contextInfo.Description = description;
           
            return contextInfo;
        }

        /// <summary>
        /// contextName must not be null, because Equals is called on it directly. The checks are
        /// separate ifs rather than else-ifs, so a later match overwrites an earlier one. For
        /// example, "Group" with contextType "menu" ends with DisplayCode "M" and DisplayName
        /// "Group". When nothing matches, the object comes back with only what the factory set.
        /// </summary>
        internal virtual IContextInfo Build(string contextName, string contextType = null)
        {
            var contextInfo = _propertiesFactory.CreateContextInfo(contextName);

            if (contextName.Equals("Group", StringComparison.OrdinalIgnoreCase))
            {
                contextInfo.DisplayCode = "G";
                contextInfo.DisplayName = "Group";
                contextInfo.Description = Resources.StringResources.CXT_INFO_Group_Element;
            }
            if (contextName.Equals("Translation unit", StringComparison.OrdinalIgnoreCase))
            {
                contextInfo.DisplayCode = "TU";
                contextInfo.DisplayName = "Translation unit";
                contextInfo.Description = Resources.StringResources.CXT_INFO_Transunit_Element;
            }
            // Type comparisons ignore case, so "RESTYPE" matches too. Every type branch keeps the
            // caller's contextName as DisplayName.
            if (contextType != null)
            {
                if (contextType.Equals("File", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "FL";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.File_Context_Description;
                }
                if (contextType.Equals("restype", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "RT";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.CXT_INFO_Custom_Resource_Type;
                }
                if (contextType.Equals("resname", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "RN";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.CXT_INFO_Custom_Resource_Name;
                }
                if (contextType.Equals("menu", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "M";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.CXT_INFO_Custom_Menu;
                }
                if (contextType.Equals("menu-option", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "MO";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.CXT_INFO_Custom_Menu_Option;
                }
                if (contextType.Equals("menu-name", StringComparison.OrdinalIgnoreCase))
                {
                    contextInfo.DisplayCode = "MN";
                    contextInfo.DisplayName = contextName;
                    contextInfo.Description = Resources.StringResources.CXT_INFO_Custom_Menu_Name;
                }
            }

            return contextInfo;
        }
    }
}
