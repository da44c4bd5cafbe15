/*
 * Describes a help action for the useful-tips collection using fixed property values: an
 * identifier, display text and category from string resources, a large icon, and the type that
 * performs the action. Every getter returns a constant or a resource lookup. Nothing is stored, so
 * the order in which the properties are read does not matter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.RalbeTia.Actions;
using Garletor.RalbeTia.Services;

namespace Garletor.RalbeTia.Actions
{
    class UsefulTipsCollectionHelpActionMetadata : IActionMetaData
    {
        public string Id
        {
            get
            {
                // This identifier distinguishes this action from others, so changing it changes
                // the action's identity.
                return "UsefulTipsCollectionHelpAction";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.UsefulTipsCollection;
            }
        }

        public string TooltipText
        {
            get
            {
                // The tooltip uses the same resource as Text, so both show identical wording.
                return StringResources.UsefulTipsCollection;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.Large;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.Site;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                // No site id is given. Only the site type above is set.
                return null;
            }
        }

        public string Category
        {
            get
            {
                return StringResources.TipsViewPart_Name;
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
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
                // Names the type that carries out the action. This class only describes it.
                return typeof(UsefulTipsCollectionHelpAction);
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.UsefulTips;
            }
        }

        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Array.Empty returns a shared empty array, so no locations are declared and
                // nothing is allocated per call.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
