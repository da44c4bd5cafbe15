using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Makes a docked pane's tab blink by toggling its tab colors on a timer. Each pane has one
	/// entry, keyed by its Key.
	/// </summary>
	internal class PaneFlashUtility
	{
		private const int BlinkingInterval = 500;
		private const int BlinkingTime = 2000;
		private readonly Color HighlightColor = Office2013ColorTable.Colors.GalleryPreviewButtonHotTrackedGradientDark;
		private readonly GradientStyle HighLightGradient = GradientStyle.Vertical;
		private readonly Dictionary<string, PaneData> _panes = new Dictionary<string, PaneData>();

		/// <summary>
		/// Calling this again for a pane that is already flashing replaces its entry and stops the
		/// earlier timer.
		/// </summary>
		public void StartFlasing(DockableControlPane pane)
		{
			var timer = PrepareTimer(pane);

			PaneData paneData = new PaneData
			{
				Timer = timer,
				Pane = pane,
				StartTime = Environment.TickCount,
				BackupColor = pane.Settings.ActiveTabAppearance.BackColor,
				BackupGradient = pane.Settings.ActiveTabAppearance.BackGradientStyle
			};

			AddPaneDataToDictionary(pane, paneData);
			// The tab is highlighted at once, so the first tick switches it back to the saved
			// colors.
			HighlightTab(paneData);
			timer.Start();
		}

		public void StopFlashing(DockableControlPane pane)
		{
			if (_panes.ContainsKey(pane.Key))
			{
				StopFlashingPane(pane);

				_panes.Remove(pane.Key);
			}
		}

		public void StopFlashingAll()
		{
			foreach (var kvp in _panes)
			{
				StopFlashingPane(kvp.Value.Pane);
			}

			// Cleared after the loop because the dictionary cannot change while it is being
			// enumerated.
			_panes.Clear();
		}

		private void StopFlashingPane(DockableControlPane pane)
		{
			// Throws if the pane has no entry, so callers check the key first.
			var paneData = _panes[pane.Key];
			paneData.Timer.Stop();
			RestoreTab(paneData);
		}

		private void AddPaneDataToDictionary(DockableControlPane pane, PaneData paneData)
		{
			if (_panes.ContainsKey(pane.Key))
			{
				_panes[pane.Key].Timer.Stop();
				_panes.Remove(pane.Key);
			}

			_panes.Add(pane.Key, paneData);
		}

		private Timer PrepareTimer(DockableControlPane pane)
		{
			var timer = new Timer();
			timer.Interval = BlinkingInterval;
			timer.Tick += TimerTick;
			// The tick handler uses the pane key to find its entry. A timer whose entry has been
			// removed finds nothing and does nothing.
			timer.Tag = pane.Key;
			return timer;
		}

		private void TimerTick(object sender, EventArgs e)
		{
			var paneData = ExctractPaneData(sender);
			if (paneData != null)
			{
				// Unchecked int subtraction keeps this right across a TickCount wrap. At 500 ms
				// per tick and a 2000 ms limit, this is about four inversions.
				if (Environment.TickCount - paneData.StartTime > BlinkingTime)
				{
					paneData.Timer.Stop();

					// Flashing ends on the highlight, which stays until StopFlashing restores the
					// saved colors.
					HighlightTab(paneData);
					return;
				}

				InvertTab(paneData);
			}
		}

		private PaneData ExctractPaneData(object sender)
		{
			var timer = sender as Timer;
			if (timer != null)
			{
				var name = timer.Tag as string;
				if (name != null && _panes.ContainsKey(name))
				{
					return _panes[name];
				}
			}

			return null;
		}

		private void HighlightTab(PaneData paneData)
		{
			paneData.Pane.Settings.TabAppearance.BackColor = HighlightColor;
			paneData.Pane.Settings.TabAppearance.BackGradientStyle = HighLightGradient;
		}

		private void RestoreTab(PaneData paneData)
		{
			paneData.Pane.Settings.TabAppearance.BackColor = paneData.BackupColor;
			paneData.Pane.Settings.TabAppearance.BackGradientStyle = paneData.BackupGradient;
		}

		private void InvertTab(PaneData paneData)
		{
			// Any color other than the saved one is treated as highlighted, so it flips back to
			// the saved color.
			paneData.Pane.Settings.TabAppearance.BackColor = paneData.Pane.Settings.TabAppearance.BackColor == paneData.BackupColor ? HighlightColor : paneData.BackupColor;
			paneData.Pane.Settings.TabAppearance.BackGradientStyle = paneData.Pane.Settings.TabAppearance.BackGradientStyle == paneData.BackupGradient ? HighLightGradient : paneData.BackupGradient;
		}

		private class PaneData
		{
			public Timer Timer;
			public DockableControlPane Pane;
			public int StartTime;
			public Color BackupColor;
			public GradientStyle BackupGradient;
		}
	}
}
