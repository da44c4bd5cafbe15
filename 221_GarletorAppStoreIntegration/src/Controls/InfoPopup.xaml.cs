/*
 * User control that exposes a notification message (empty by default) and a visibility flag (false
 * by default) as dependency properties. A parent can bind both, and the control's markup can bind
 * to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
    ///<inheritdoc cref="UserControl"/>
    public partial class InfoPopup : UserControl
    {
        ///<inheritdoc/>
        public static readonly DependencyProperty NotificationMessageProperty =
            DependencyProperty.Register(
                nameof(NotificationMessage),
                typeof(string),
                typeof(InfoPopup),
                new PropertyMetadata(string.Empty));

        ///<inheritdoc/>
        public static readonly DependencyProperty IsNotificationVisibleProperty =
            DependencyProperty.Register(
                nameof(IsNotificationVisible),
                typeof(bool),
                typeof(InfoPopup),
                new PropertyMetadata(false));

        /// <summary>
        /// Contructor
        /// </summary>
        public InfoPopup()
        {
            // Loads the control's XAML content. Named parts of the markup exist only after this
            // call.
            InitializeComponent();
        }

        ///<inheritdoc/>
        public string NotificationMessage
        {
            get => (string) GetValue(NotificationMessageProperty);
            set => SetValue(NotificationMessageProperty, value);
        }

        ///<inheritdoc/>
        public bool IsNotificationVisible
        {
            // Only a stored flag. This class sets no Visibility itself, so showing or hiding has
            // to come from bindings on it.
            get => (bool) GetValue(IsNotificationVisibleProperty);
            set => SetValue(IsNotificationVisibleProperty, value);
        }
    }
}
