/*
 * Border that picks its UI Automation peer from its TabType property, so each tab kind gets its
 * own peer class for assistive tools. IsInCompactGrid is registered alongside it with a default of
 * false.
 */
using System.Windows;
using Garletor.AppStoreIntegration.Controls.Automation;
using Garletor.AppStoreIntegration.Controls.Exceptions;
using System;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
	public class AccessibleBorder : Border
	{
		public static readonly DependencyProperty IsInCompactGridProperty = DependencyProperty.Register(
			"IsInCompactGrid",
			typeof(bool),
			typeof(AccessibleBorder),
			new PropertyMetadata(false));

		/// <summary>
		/// Defaults to NotSet, so a border whose TabType is never assigned throws when WPF asks it
		/// for an automation peer.
		/// </summary>
		public static readonly DependencyProperty TabTypeProperty = DependencyProperty.Register(
			"TabType",
			typeof(TabType),
			typeof(AccessibleBorder),
			new PropertyMetadata(TabType.NotSet));

		public bool IsInCompactGrid
		{
			get => (bool)GetValue(IsInCompactGridProperty);
			set => SetValue(IsInCompactGridProperty, value);
		}

		public TabType TabType
		{
			get => (TabType)GetValue(TabTypeProperty);
			set => SetValue(TabTypeProperty, value);
		}

		/// <summary>
		/// WPF calls this when an automation client first needs this element's peer. NotSet raises
		/// TabTypeNotSetException, and any enum value not listed here raises
		/// NotImplementedException.
		/// </summary>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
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
