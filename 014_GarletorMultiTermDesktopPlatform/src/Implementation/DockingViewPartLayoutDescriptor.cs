/*
 * Pairs a target configuration id with layout settings copied from a
 * DockingViewPartLayoutAttribute, for DockingViewPartDescriptor to select by configuration.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal class DockingViewPartLayoutDescriptor
    {
        public DockingViewPartLayoutDescriptor()
        {
            // The empty id makes this descriptor the one DefaultLayout finds; LayoutInfo stays
            // null here.
            TargetConfigurationId = String.Empty;
        }

        public DockingViewPartLayoutDescriptor(DockingViewPartLayoutAttribute attribute)
        {
            TargetConfigurationId = attribute.TargetConfigurationId;

            // Copies every setting into a fresh info object, so the descriptor does not keep the
            // attribute itself.
            LayoutInfo = new DockingViewPartLayoutInfo()
            {
                DockedArea = attribute.DockedArea,
                InsertBefore = attribute.InsertBefore,
                InsertAfter = attribute.InsertAfter,
                PreferredLocation = attribute.PreferredLocation,
                PreferredGroupStyle = attribute.PreferredGroupStyle,
                PreferredWidth = attribute.PreferredWidth,
                PreferredHeight = attribute.PreferredHeight,
                Visible = attribute.Visible,
                Pinned = attribute.Pinned,
                MinimumWidth = attribute.MinimumWidth,
                MinimumHeight = attribute.MinimumHeight,
                CreateNewGroup = attribute.CreateNewGroup,
                ParentGroupStyle = attribute.ParentGroupStyle
            };
        }

        public string TargetConfigurationId { get; internal set; }

        public DockingViewPartLayoutInfo LayoutInfo { get; internal set; }
    }
}
