/*
 * Toggle button with an extra string dependency property, Counter, defaulting to "0", which a
 * control template can bind to show a count.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace EnhancedComboBox
{
    public class AccessibleToggleButton : ToggleButton
    {
        public static readonly DependencyProperty CounterProperty = DependencyProperty.Register(nameof(Counter), typeof(string), typeof(AccessibleToggleButton), new PropertyMetadata("0"));

        public string Counter
        {
            get => (string)GetValue(CounterProperty);
            set => SetValue(CounterProperty, value);
        }
    }
}
