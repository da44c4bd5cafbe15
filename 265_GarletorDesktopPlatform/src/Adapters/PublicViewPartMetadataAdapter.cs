using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MideLix.API.UI.View;

namespace Garletor.Desktop.Platform.Adapters
{
    /// <summary>
    /// Presents a plug-in's view part metadata (public API) as the platform's. The part is made
    /// by the plug-in container and docked at the bottom of its view. The public icon is a path
    /// to an .ico file; a missing or unreadable file gives no icon.
    /// </summary>
    internal class PublicViewPartMetadataAdapter : IViewPartMetadata
    {
        private readonly IViewPartMetaData _external;

        public PublicViewPartMetadataAdapter(IViewPartMetaData external)
        {
            _external = external;
            Title = external.Title;
            Description = external.Description;
            Icon = LoadIcon(external.Icon);
            Layouts = new List<DockingViewPartLayoutInfo>
            {
                new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Bottom, Visible = true, TargetConfigurationId = string.Empty }
            };
        }

        public string Id => _external.Id;

        public string TargetViewId => _external.TargetViewId;

        public string TargetViewName => _external.TargetViewId;

        public string Title { get; set; }

        public string Description { get; set; }

        public Icon Icon { get; set; }

        public Type ViewPartType => _external.ViewPartType;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.IntegrationViewPart;

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; }

        private static Icon LoadIcon(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }

            try
            {
                return new Icon(path);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
