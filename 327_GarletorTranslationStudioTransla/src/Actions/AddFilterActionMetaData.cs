/*
 * Registers the add-filter action with the command bar framework. It gives a fixed id, localised
 * text and tooltip, and a small icon. It places the action in the TranslationMemoryManagerView
 * view site under the TM management category. ActionType names AddFilterAction as the type behind
 * this entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class AddFilterActionMetaData : IActionMetaData
    {
        public string Id
        {
            get
            {
                return "Maintenance_AddFilterAction";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.Maintenance_AddFilterAction_Text;
            }
        }

        public string TooltipText
        {
            get
            {
                return StringResources.Maintenance_AddFilterAction_ToolTip;
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.AddFilter;
            }
        }

        /// <summary>
        /// Small size, unlike the large apply-filter button in the same view site.
        /// </summary>
        public ActionSize Size
        {
            get
            {
                return ActionSize.Small;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.View;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                // Same site id string as ViewId in AbstractSelectedManagementObjectAction and the
                // other translation memory manager actions.
                return "TranslationMemoryManagerView";
            }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_TMManagement;
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
                // Users may rebind this action's keyboard shortcut.
                return true;
            }
        }

        public bool VisibleToUsers
        {
            get
            {
                return true;
            }
        }

        public Type ActionType
        {
            get
            {
                return typeof(AddFilterAction);
            }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // A new empty array on each read, so no extra locations are declared.
            get { return new IActionLocation[0]; }
        }
    }
}
