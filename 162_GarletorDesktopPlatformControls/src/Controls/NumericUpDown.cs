/*
 * Keeps a text box and an integer dependency property in step in both directions. A typed number
 * that parses in the current culture and lies within Minimum and Maximum sets Value. Setting
 * Value, by binding or by the arrow keys, is first clamped by CoerceValue and then written back to
 * Text by OnValueChanged. Leaving the box restores the text of the current value.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.Desktop.Platform.Controls.Controls
{
    /// <summary>
    /// A whole-number box: the text shows <see cref="Value"/>, a typed number within
    /// <see cref="Minimum"/> and <see cref="Maximum"/> becomes the value, and the up and down arrow
    /// keys step it by one.
    /// </summary>
    public class NumericUpDown : TextBox
    {
        /// <summary>
        /// Binds two-way by default, so a bound source receives every accepted edit; CoerceValue
        /// runs before OnValueChanged on each set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(int), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(int), typeof(NumericUpDown), new PropertyMetadata(0));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(int), typeof(NumericUpDown), new PropertyMetadata(100));

        public NumericUpDown()
        {
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public int Minimum
        {
            get => (int)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public int Maximum
        {
            get => (int)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Text that does not parse, or lies outside the range, leaves Value unchanged; with
        /// Minimum 0 and Maximum 100, typing 150 keeps the old value until focus is lost.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out var typed)
                && typed >= Minimum && typed <= Maximum)
            {
                Value = typed;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // What could not be taken as the value is replaced by the value again.
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // A step past a bound is clamped by coercion, so Up at Maximum 100 stays 100; marking
            // the key handled keeps the caret from moving.
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Value += e.Key == Key.Up ? 1 : -1;
                e.Handled = true;
            }
        }

        private static object CoerceValue(DependencyObject control, object value)
        {
            var upDown = (NumericUpDown)control;
            var number = (int)value;
            return number < upDown.Minimum ? upDown.Minimum : number > upDown.Maximum ? upDown.Maximum : number;
        }

        private static void OnValueChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (NumericUpDown)control;
            var text = ((int)e.NewValue).ToString(CultureInfo.CurrentCulture);
            // Comparing first avoids setting Text to what it already shows, which would raise
            // OnTextChanged again.
            if (upDown.Text != text)
            {
                upDown.Text = text;
            }
        }
    }
}
