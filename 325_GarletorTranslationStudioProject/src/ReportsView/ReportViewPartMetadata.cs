/*
 * Describes a report view part to the desktop platform: fixed strings tie it to the view whose id
 * is "ReportsView", the flag marks it as specific to that view, and ReportViewPart is named as the
 * part type, with a title, description and one docked layout.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
    internal class ReportViewPartMetadata : IViewPartMetadata
    {
        public string Id
        {
            get
            {
                return "ReportsView_ReportViewPart";
            }
        }

        public string TargetViewId
        {
            get
            {
                return "ReportsView";
            }
        }

        public string TargetViewName
        {
            get
            {
                // Taken from resources, so the shown name follows localization while TargetViewId
                // stays fixed.
                return Garletor.Desktop.Platform.StringResources.ReportsView_Name;
            }
        }

        public ViewPartMetadataFlags Flags
        {
            get
            {
                return ViewPartMetadataFlags.ViewSpecific;
            }
        }

        public System.Drawing.Icon Icon
        {
            // No initializer, so Icon is null until a caller sets it.
            get; set;
        }

        public Type ViewPartType
        {
            get
            {
                return typeof(ReportViewPart);
            }
        }

        public string Title
        {
            // Defaults come from resources but can be replaced through the setter.
            get; set;
        } = StringResources.ReportViewPart_Name;

        public string Description
        {
            get; set;
        } = StringResources.ReportViewPart_Description;

        public IEnumerable<DockingViewPartLayoutInfo> Layouts
        {
            // Get-only, holding a single layout that docks the part at the top with an empty
            // target configuration id.
            get;
        } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Top, TargetConfigurationId = string.Empty }
        };
    }

}
