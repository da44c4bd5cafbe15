// Stand-in for Infragistics' Infragistics.Win.UltraWinProgressBar.UltraProgressBar: a progress bar keeping
// its range and value.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : UltraControlBase
	{
		private int _value;
		private int _minimum;
		private int _maximum = 100;

		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; Value = _value; }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; Value = _value; }
		}

		/// <summary>The value, kept within Minimum and Maximum.</summary>
		public int Value
		{
			get { return _value; }
			set
			{
				var clamped = Math.Max(_minimum, Math.Min(_maximum, value));
				if (_value == clamped)
					return;
				_value = clamped;
				Invalidate();
			}
		}

		public bool TextVisible { get; set; } = true;
	}
}
