/*
 * Adds an attached Placeholder property that shows its text over an empty, unfocused TextBox by
 * putting a PlaceholderAdorner in the adorner layer. Changing the property removes any shown hint
 * and reconnects the focus, load and text handlers. A non-null value tries to show the hint at
 * once. Loaded and LostFocus add the hint, GotFocus removes it, and TextChanged removes it and
 * adds it again. Adding is skipped when the box is focused or has text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Garletor.Verification.QAChecker.SettingsUI.Wpf.SmartDataGrid
{
    public class TextBoxPlaceholderBehavior : DependencyObject
    {
        public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(TextBoxPlaceholderBehavior), new PropertyMetadata(default(string), PlaceholderChanged));

        private static void PlaceholderChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (!(dependencyObject is TextBox textBox))
                return;
            RemoveAdorner(textBox);
            // OnLostFocus is called directly with null arguments, which it does not read.
            if (args.NewValue != null)
                OnLostFocus(textBox, null);
            // Handlers are always removed before being added, so changing from one non-null value
            // to another does not attach them twice.
            textBox.TextChanged -= OnTextChanged;
            textBox.Loaded -= OnLostFocus;
            textBox.LostFocus -= OnLostFocus;
            textBox.GotFocus -= OnGotFocus;
            if (args.NewValue != null)
            {
                // Loaded also adds the hint because AdornerLayer.GetAdornerLayer returns null
                // until the box sits under an adorner layer in the visual tree.
                textBox.Loaded += OnLostFocus;
                textBox.TextChanged += OnTextChanged;
                textBox.GotFocus += OnGotFocus;
                textBox.LostFocus += OnLostFocus;
            }
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            RemoveAdorner(textBox);
            // Typing text makes AddAdorner return early, so the hint disappears. Clearing the text
            // while the box is unfocused shows the hint again.
            AddAdorner(textBox);
        }

        private static void OnLostFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = (TextBox) sender;
            AddAdorner(textBox);
        }

        private static void OnGotFocus(object sender, RoutedEventArgs routedEventArgs)
        {
            var textBox = (TextBox)sender;
            RemoveAdorner(textBox);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetPlaceholder(DependencyObject element, string value)
        {
            element.SetValue(PlaceholderProperty, value);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static string GetPlaceholder(DependencyObject element)
        {
            return (string)element.GetValue(PlaceholderProperty);
        }

        /// <summary>
        /// The placeholder text is read when the adorner is created. A new value reaches the screen
        /// through PlaceholderChanged, which removes the old adorner.
        /// </summary>
        private static void AddAdorner(TextBox textBox)
        {
            if (textBox.IsFocused || !string.IsNullOrEmpty(textBox.Text))
                return;

            var adornerLayer = AdornerLayer.GetAdornerLayer(textBox);

            bool needAddAdorner = !(adornerLayer?.GetAdorners(textBox)?.Any(a => a is PlaceholderAdorner)).GetValueOrDefault();
            if (needAddAdorner)
                adornerLayer?.Add(new PlaceholderAdorner(textBox, GetPlaceholder(textBox)));
        }

        private static void RemoveAdorner(TextBox textBox)
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(textBox);

            // Only the first PlaceholderAdorner found on the box is removed.
            var adorner = adornerLayer?.GetAdorners(textBox)?.FirstOrDefault(a => a is PlaceholderAdorner);
            if (adorner != null)
                adornerLayer?.Remove(adorner);
        }
    }
}
