/*
 * Display data for one tag badge: its text, its tooltip and the three WPF brushes that color it.
 */
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Model
{
	public class InstalledPluginTag
	{
		public string DisplayText { get; set; }
		public string ToolTip { get; set; }
		public Brush Foreground { get; set; }
		public Brush Background { get; set; }
		public Brush BorderBrush { get; set; }
	}
}
