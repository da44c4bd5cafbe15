using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
	/// <summary>
	/// A table layout panel that paints through a buffer, so its rows don't flicker while the page lays out.
	/// </summary>
	public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
	{
		public DoubleBufferedTableLayoutPanel()
		{
			DoubleBuffered = true;
		}

		public DoubleBufferedTableLayoutPanel(IContainer container)
			: this()
		{
			container?.Add(this);
		}
	}
}
