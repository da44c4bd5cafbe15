/*
 * Shows progress through a progress bar control hosted in the status bar, rather than through a
 * panel style. Unlike the panel version, it writes straight to the control and validates ranges.
 * Value must lie between 0 and MaximumValue, and MaximumValue must be above 0.
 */
using System;
using Infragistics.Win.UltraWinProgressBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgStatusProgressBar2 : IgStatusBarControl, IStatusProgressBar
	{
		private int _value;
		private int _maximumValue = 100;
		
		public IgStatusProgressBar2(string id, string name) : base(id, name, new UltraStatusProgressBarContainer())
		{
			AutoSize = false;
			Width = 100;
			ProgressBar.TextVisible = false;
		}

		private UltraProgressBar ProgressBar
		{
			get
			{
				// The hosted control is the container passed to the base constructor, so this cast
				// holds.
				return ((UltraStatusProgressBarContainer) Control).ProgressBar;
			}
		}

		#region IStatusProgressBar Members

		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Value", "The Value should higher than or equal to 0.");
				}

				if (value > MaximumValue)
				{
					throw new ArgumentOutOfRangeException("Value", "The Value should be less than or equal to the maximum value.");
				}

				_value = value;
				ProgressBar.Value = _value;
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
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("Value", "The Value should higher than 0.");
				}

				_maximumValue = value;
                ProgressBar.Maximum = _maximumValue;

				// The control's Maximum is set first, and then an out-of-range Value is clamped.
				// For example, with Value 80 and a new maximum of 50, Value becomes 50, which
				// passes the Value setter's check.
				if (Value > _maximumValue)
				{
					Value = _maximumValue;
				}
			}
		}

		#endregion
	}
}
