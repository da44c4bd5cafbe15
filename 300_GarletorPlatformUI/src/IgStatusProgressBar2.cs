/*
 * A status-bar progress bar backed by an UltraProgressBar inside a status container, with a fixed
 * width of 100 and its text hidden. Value and MaximumValue are checked and copied to the control
 * so that 0 <= Value <= MaximumValue holds.
 */
using System;
using Infragistics.Win.UltraWinProgressBar;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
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

		UltraProgressBar ProgressBar
		{
			get { return ((UltraStatusProgressBarContainer)Control).ProgressBar; }
		}

		public int Value
		{
			get => _value;
			set
			{
				// Both bounds are checked before anything is stored, so a rejected value leaves
				// the field and the control unchanged.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Value",
						"The Value should higher than or equal to 0.");
				}

				if (value > MaximumValue)
				{
					throw new ArgumentOutOfRangeException("Value",
						"The Value should be less than or equal to the maximum value.");
				}

				_value = value;
				ProgressBar.Value = _value;
			}
		}

		public int MaximumValue
		{
			get => _maximumValue;
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("Value",
						"The Value should higher than 0.");
				}

				_maximumValue = value;
				ProgressBar.Maximum = _maximumValue;

				// Lowering the maximum clamps the current value: with Value 80, setting
				// MaximumValue to 50 sets Value to 50.
				if (Value > _maximumValue) Value = _maximumValue;
			}
		}
	}
}
