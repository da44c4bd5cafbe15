/*
 * Border that carries a compact-grid flag and a tab type as dependency properties, and uses the
 * tab type to choose which UI Automation peer WPF receives when it asks the element for one. The
 * tab type has to be set before the peer is first requested, because the default NotSet value
 * makes peer creation throw.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

using Garletor.AppStoreIntegration.Controls.Automation;
using Garletor.AppStoreIntegration.Controls.Exceptions;

namespace Garletor.AppStoreIntegration.Controls
{
    /// <summary>
    /// Accessible border
    /// </summary>
    public class AccessibleBorder : Border
    {
        /// <summary>
        /// Is in compact grid property
        /// </summary>
        public static readonly DependencyProperty IsInCompactGridProperty = 
            DependencyProperty.Register(nameof(IsInCompactGrid), typeof(bool), typeof(AccessibleBorder), new PropertyMetadata(false));
        /// <summary>
        /// Tab type property
        /// </summary>
        public static readonly DependencyProperty TabTypeProperty =
            DependencyProperty.Register(nameof(TabType), typeof(TabType), typeof(AccessibleBorder), new PropertyMetadata(TabType.NotSet));

        /// <summary>
        /// Is in compact grid
        /// </summary>
        public bool IsInCompactGrid
        {
            // Default false. This class never reads it itself, so any effect it has comes from
            // bindings, styles or the peers that receive this element.
            get => (bool)GetValue(IsInCompactGridProperty);
            set => SetValue(IsInCompactGridProperty, value);
        }

        /// <summary>
        /// Tab type
        /// </summary>
        public TabType TabType
        {
            get => (TabType)GetValue(TabTypeProperty);
            set => SetValue(TabTypeProperty, value);
        }

        /// <inheritdoc/>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Each of the four known tab types maps to its own peer class. NotSet throws
            // TabTypeNotSetException, and any value outside the listed cases throws
            // NotImplementedException.
            return TabType switch
                   {
                       TabType.Installed => new InstalledBorderAutomationPeer(this),
                       TabType.StoreDetailed => new StoreDetailedBorderAutomationPeer(this),
                       TabType.StoreCompact => new StoreCompactBorderAutomationPeer(this),
                       TabType.Resource => new ResourceBorderAutomationPeer(this),
                       TabType.NotSet => throw new TabTypeNotSetException(),
                       _ => throw new NotImplementedException()
                   };
        }
    }
}
