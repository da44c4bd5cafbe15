/*
 * A numeric spin control: Value, Minimum, Maximum and Step are dependency properties, a change to
 * Value rewrites the text box number through OnValueChanged, and a change to either bound pulls
 * Value back into range through OnRangeChanged. The up and down handlers move Value by Step and
 * stop at the bounds, while typed text is parsed and either stored as Value or replaced by a
 * bound. The Loaded handler fills the text box at startup.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.MultiTerm.Client.UI.WPF.Controls
{
	public partial class SpinButton : UserControl
	{
		public static readonly DependencyProperty ValueProperty =
		    DependencyProperty.Register("Value", typeof(double), typeof(SpinButton),
		                                new FrameworkPropertyMetadata(0.0, valueChanged));

		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(double), typeof(SpinButton),
										new FrameworkPropertyMetadata(100.0, rangeChanged));

		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.Register("Minimum", typeof(double), typeof(SpinButton),
										new FrameworkPropertyMetadata(0.0, rangeChanged));

		public static readonly DependencyProperty StepProperty =
			DependencyProperty.Register("Step", typeof(double), typeof(SpinButton),
										new FrameworkPropertyMetadata(1.0));

		public SpinButton()
		{
			InitializeComponent();
			this.Loaded += SpinButton_Loaded;
		}

		private void SpinButton_Loaded(object sender, RoutedEventArgs e)
		{
			// The change callback does not run for a default value, so an unchanged Value of 0.0
			// would otherwise leave the text box empty.
			OnValueChanged(this.Value, this.Value);
		}

		public double Value 
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		private static void valueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SpinButton)d).OnValueChanged((double)e.OldValue, (double)e.NewValue);
		}

		public double Maximum 
		{
			get { return (double)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public double Minimum 
		{
			get { return (double)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		private static void rangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SpinButton)d).OnRangeChanged();
		}

		public double Step 
		{
			get { return (double)GetValue(StepProperty); }
			set { SetValue(StepProperty, value); }
		}

		protected virtual void OnValueChanged(double old, double gnu)
		{
			number.Text = gnu.ToString();
			number.CaretIndex = number.Text.Length;
		}

		protected virtual void OnRangeChanged()
		{
			// Assigning Value here runs valueChanged and refreshes the text; for example, Value
			// 150 with Maximum lowered to 100 becomes 100.
			if (Value < Minimum)
				Value = Minimum;
			else if (Value > Maximum)
				Value = Maximum;
		}

		private void cmdUpClick(object sender, RoutedEventArgs e)
		{
			// With Value 98, Step 5 and Maximum 100, the candidate 103 is clamped to 100.
			double candidate = Value + Step;
			if (candidate > Maximum)
			{
				candidate = Maximum;
			}
			Value = candidate;
		}

		private void cmdDownClick(object sender, RoutedEventArgs e)
		{
			double candidate = Value - Step;
			if (candidate < Minimum)
			{
				candidate = Minimum;
			}
			Value = candidate;
		}

		private void forceText(TextBox tb, double val)
		{
			tb.Text = val.ToString();
			tb.Select(0, tb.Text.Length);
			tb.CaretIndex = tb.Text.Length;
		}

		private void TextChangedCB(object sender, RoutedEventArgs e)
		{
			TextBox tb = (TextBox)sender;
			try
			{
				// Text with a leading zero and more characters, such as "05", is reset to Minimum,
				// unless the zero is followed by the decimal separator, such as "0.5".
				if (tb.Text.StartsWith("0") && tb.Text.Length > 1
					&& !tb.Text.StartsWith("0" + System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
				{
					forceText(tb, Minimum);
				}
				// Parsing uses the current culture; empty or non-numeric text throws, and the
				// catch below resets the box to Minimum.
				double val = double.Parse(tb.Text);
				if (val > Maximum)
				{
					forceText(tb, Maximum);
				}
				else if (val < Minimum)
				{
					forceText(tb, Minimum);
				}
				else
				{
					// Only in-range text reaches Value, which in turn rewrites the box through
					// OnValueChanged when the value differs.
					this.Value = val;
				}
			}
			catch
			{
				forceText(tb, Minimum);
			}
		}

		public void UpdateNumericText(string text)
		{
			// Sets only the displayed text and does not assign Value directly.
			number.Text = text;
		}

		public string GetSpinLength()
		{
			// Returns the raw text, which may differ from Value.
			return number.Text;
		}

		private void Self_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focus landing on the control itself is passed on to the text box unless one of its
			// parts already has it.
			if (!number.IsFocused && !up.IsFocused && !down.IsFocused)
				number.Focus();
		}
	}
}
