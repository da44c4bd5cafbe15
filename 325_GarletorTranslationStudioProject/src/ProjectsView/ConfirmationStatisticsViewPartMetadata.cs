/*
 * Registers the confirmation statistics view part with the projects view, giving its ids, resource
 * title, description, icon and a single bottom-docked layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    class ConfirmationStatisticsViewPartMetadata : IViewPartMetadata
    {
		/// <summary>
		/// The analysis statistics part names this Id in its InsertAfter, so changing it affects
		/// where that part is placed.
		/// </summary>
		public string Id
		{
			get { return "ProjectsView_ConfirmationStatisticsViewPart"; }
		}

		public string TargetViewId
		{
			get { return "ProjectsView"; }
		}

        public string TargetViewName
        {
            get { return Garletor.Desktop.Platform.StringResources.ProjectsView_Name; }
        }

		/// <summary>
		/// Title, Description and Icon start from resources but can be reassigned.
		/// </summary>
		public string Title { get; set; } = StringResources.ProjectsView_ConfirmationStatisticsViewPart_Name;

		public string Description { get; set; } = StringResources.ProjectsView_ConfirmationStatisticsViewPart_Description;

		public Icon Icon { get; set; } = ImageResources.ProjectsView_ConfirmationStatisticsViewPart_Icon;

		public ViewPartMetadataFlags Flags
		{
			get { return ViewPartMetadataFlags.IsContextSensitive; }
		}

		public Type ViewPartType
		{
			get { return typeof(ConfirmationStatisticsViewPart); }
		}

		/// <summary>
		/// There is one layout, docked at the bottom after the project details part. It prefers a
		/// height of 300 and keeps at least 200 by 150.
		/// </summary>
		public System.Collections.Generic.IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new System.Collections.Generic.List<DockingViewPartLayoutInfo>
		{
		    new DockingViewPartLayoutInfo
		    {
		        PreferredGroupStyle = DockingGroupStyle.Independent,
		        PreferredHeight = 300,
		        PreferredLocation = DockedLocation.Bottom,
		        MinimumWidth = 200,
		        MinimumHeight = 150,
		        InsertAfter = "ProjectsView_ProjectDetailsViewPart",
		        TargetConfigurationId = String.Empty
		    }
		};
    }
}
