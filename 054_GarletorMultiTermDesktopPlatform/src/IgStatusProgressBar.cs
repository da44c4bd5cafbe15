/*
 * Shows progress as a status bar panel in progress style. Width, Value and MaximumValue are kept
 * in fields and forwarded to Panel when it exists. OnPanelCreated applies them to a new panel with
 * a hidden label, a minimum of 0 and fixed sizing. Values are passed through without any range
 * checks.
 */
using System;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgStatusProgressBar : IgAbstractStatusBarItem, IStatusProgressBar
	{
		private int _value;
		private int _width = 100;
		private int _maximumValue = 100;
		
		public IgStatusProgressBar(string id) : base(id)
		{
		}

		#region IStatusProgressBar Members

		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;

				if (Panel != null)
				{
					Panel.Width = _width;
				}
			}
		}

		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;

				if (Panel != null)
				{
					Panel.ProgressBarInfo.Value = _value;
				}
			}
		}

		public int MaximumValue
		{
			get
			{
				return _maximumValue;
			}
			set
			{
				_maximumValue = value;

				if (Panel != null)
				{
					Panel.ProgressBarInfo.Maximum = _maximumValue;
				}
			}
		}

		#endregion

        protected internal override void OnPanelCreated()
		{
			Panel.Style = PanelStyle.Progress;
			Panel.ProgressBarInfo.ShowLabel = false;
			Panel.ProgressBarInfo.Minimum = 0;
			Panel.ProgressBarInfo.Maximum = MaximumValue;
			Panel.ProgressBarInfo.Value = Value;
			// Fixed sizing is set so that the stored width, 100 unless changed, is the one used.
			Panel.SizingMode = PanelSizingMode.Fixed;
			Panel.Width = _width;
		}
	}
}
