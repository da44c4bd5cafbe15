/*
 * Templated control that carries one bindable loading message, an empty string by default. Its
 * appearance comes from a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
    /// <inheritdoc/>
    public class LoadingOverlay : Control
    {
        ///<inheritdoc/>
        public static readonly DependencyProperty LoadingMessageProperty;

        static LoadingOverlay()
        {
            LoadingMessageProperty = DependencyProperty.Register(nameof(LoadingMessage), typeof(string),
                typeof(LoadingOverlay),
                new PropertyMetadata(string.Empty));
            
            // Makes WPF look up the default style under LoadingOverlay's own type. Without this,
            // the base Control style would be used instead.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LoadingOverlay), new FrameworkPropertyMetadata(typeof(LoadingOverlay)));
        }

        ///<inheritdoc/>
        public string LoadingMessage
        {
            get => (string)GetValue(LoadingMessageProperty);
            set => SetValue(LoadingMessageProperty, value);
        }
    }
}
