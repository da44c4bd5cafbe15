using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Projects
{
	/// <summary>
	/// Cell renderer that uses 'dynamic' icons to represent the project status (published or not).
	/// 
	/// The default project icon changes into a locked icon to represent a secured project.
	/// In case the project is published, a 'published' indicator is added to the icon (or a locked icon).
	/// In case project publishing is failed, a 'failed' indicator is added to the icon (or a locked icon).
	/// </summary>
	internal class NameCellRenderer : DefaultCellRenderer
    {
        internal NameCellRenderer()
		{
			ImageProvider = new ProjectImageProvider();
		}

		#region Overrides of DefaultCellRenderer

		public override string GetToolTipText(DataListRow row, DataListColumn column)
		{
			// Every row in this list must hold a ProjectListItem. The direct cast throws for any
			// other object.
			var projectListItem = (ProjectListItem)row.DataObject.Obj;
			var toolTipText = base.GetToolTipText(row, column);

			if (projectListItem.Project.IsCloudBased)
			{
				// Cloud-based projects wrap the base tooltip in the resource format string.
				return string.Format(StringResources.ProjectListControl_LanguageCloudProjectsToolTIp, toolTipText);
			}
			return toolTipText;
		}
		#endregion
    }

    internal class ProjectImageProvider : ICellImageProvider, IDisposable
    {
        readonly Icon _publishedIcon = new Icon(ImageResources.Project_Published, IconScaledSize);
        readonly Icon _publishingIcon = new Icon(ImageResources.Project_Publishing, IconScaledSize);
        readonly Icon _publishFailedIcon = new Icon(ImageResources.Project_PublishFailed, IconScaledSize);
        readonly Icon _normalProjectIcon = new Icon(ImageResources.Project, IconScaledSize);
        readonly Icon _lockProjectIcon = new Icon(ImageResources.Project_Locked, IconScaledSize);
        readonly Icon _languageCloudLocalProject = new Icon(ImageResources.Cloud_Local_Project, IconScaledSize);
        readonly Icon _languageCloudInCloudProject = new Icon(ImageResources.Cloud_InCloud_Project, IconScaledSize);
        readonly Icon _disabledProject = new Icon(ImageResources.Cloud_NeedsMigration_Project, IconScaledSize);
        readonly Dictionary<string, Icon> _previewIcons = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The field initializers above read this size. Static initialization finishes before any
        /// instance is built, so it is already set when they run.
        /// </summary>
        static Size IconScaledSize = Platform.UI.DpiAwareUtil.GetIconSizeForCurrentDpi(16); 

        /// <summary>
		/// Creates an image of a cell based on the status of the project in the current row
		/// </summary>
		/// <param name="row">cell request for image</param>
		/// <param name="data">cell data image</param>
		/// <param name="image">cell image</param>
		/// <param name="icon">cell icon</param>
		public void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
        {
            image = null;
            icon = null;
            // Rows not holding a ProjectListItem get neither an image nor an icon.
            if (!(row.Item is ProjectListItem projectListItem1))
                return;
            // The checks run in priority order. A disabled project shows the needs-migration icon
            // even when it is also an LC, cloud or published project.
            if (projectListItem1.Project.IsProjectDisabled)
            {
                icon = _disabledProject;
            }
            else if (projectListItem1.Project.IsLCProject)
            {
                icon = _languageCloudLocalProject;
            }
            else if (projectListItem1.ProjectType == ProjectType.LocalPreview &&
                     !string.IsNullOrWhiteSpace(projectListItem1.Project.IconPath))
            {
                // A preview project's own icon file is loaded once per path and kept until
                // Dispose. A missing file falls back to the normal icon.
                icon = File.Exists(projectListItem1.Project.IconPath)
                    ? GetPreviewIcon(projectListItem1.Project.IconPath)
                    : _normalProjectIcon;
            }
            else if (projectListItem1.ProjectType == ProjectType.Cloud)
            {
                icon = _languageCloudInCloudProject;
            }
            else
            {
                if (projectListItem1.Project.IsPublished)
                {
                    // A published project shows as failed when the server permission operation
                    // does not succeed.
                    icon = projectListItem1.Project.ExecuteOperation("ServerUserHasPermissionOperation", null).IsSuccesful
                        ? _publishedIcon
                        : _publishFailedIcon;
                }
                else
                {
                    var publicationStatus = projectListItem1.Project.PublishProjectOperation.Status;
                    icon = ChoosePublishingIcon(publicationStatus, projectListItem1);
                }
            }
        }

        private Icon ChoosePublishingIcon(PublicationStatus publicationStatus,
            ProjectListItem projectListItem1)
        {
            Icon chosenIcon;
            // Failure is checked before the in-progress states, so a failed status never shows the
            // publishing icon.
            if (HasPublishingFailed(publicationStatus))
            {
                chosenIcon = _publishFailedIcon;
            }
            else if (IsPublishing(publicationStatus))
            {
                chosenIcon = _publishingIcon;
            }
            else
            {
                // Only projects that are idle and not published show the plain or locked icon,
                // depending on IsSecure.
                chosenIcon = projectListItem1.Project.IsSecure ? _lockProjectIcon : _normalProjectIcon;
            }

            return chosenIcon;
        }

        private Icon GetPreviewIcon(string iconPath)
        {
            if (!_previewIcons.TryGetValue(iconPath, out var previewIcon))
            {
                previewIcon = new Icon(iconPath, 16, 16);
                _previewIcons[iconPath] = previewIcon;
            }
            return previewIcon;
        }

        private static bool HasPublishingFailed(PublicationStatus publicationStatus)
        {
            return publicationStatus == PublicationStatus.PublicationError
                   || publicationStatus == PublicationStatus.FailPublication
                   || publicationStatus == PublicationStatus.FailUnpublication
                   || publicationStatus == PublicationStatus.UnpublicationError
                   || publicationStatus == PublicationStatus.AddMetadataError;
        }

        private static bool IsPublishing(PublicationStatus publicationStatus)
        {
            return publicationStatus == PublicationStatus.Publishing
                   || publicationStatus == PublicationStatus.AddingMetadata
                   || publicationStatus == PublicationStatus.Unpublishing;
        }

        /// <summary>
        /// Dispose all fields
        /// </summary>
        public void Dispose()
        {
            _disabledProject?.Dispose();
            _languageCloudInCloudProject?.Dispose();
            _languageCloudLocalProject?.Dispose();
            _lockProjectIcon?.Dispose();
            _normalProjectIcon?.Dispose();
            _publishedIcon?.Dispose();
            _publishFailedIcon?.Dispose();
            _publishingIcon?.Dispose();
            foreach (var previewIcon in _previewIcons.Values)
                previewIcon.Dispose();
            _previewIcons.Clear();
            // All owned icons are released here. Icons handed out by GetImage become unusable
            // after this call.
            GC.SuppressFinalize(this);
        }
    }
}
