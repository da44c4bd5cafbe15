/*
 * Code-behind for the custom message box. It exposes the message and button captions as
 * properties, shows one of four button sets, and converts a GDI icon for display. Each button
 * click stores the matching MessageBoxResult in Result and closes the window, so the caller reads
 * Result after ShowDialog returns. A new window shows its message with no image and only the OK
 * button.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Garletor.Platform.UI.CustomMessageService
{
    internal partial class CustomMessageBoxWindow
    {
        internal string Message
        {
            get => TextBlock_Message.Text;
            set => TextBlock_Message.Text = value;
        }

        internal string OkButtonText
        {
            get => Label_Ok.Content.ToString();
            // The setter runs the caption through TryAddKeyboardAccellerator, so the getter
            // returns the text with any added underscore.
            set => Label_Ok.Content = TryAddKeyboardAccellerator(value);
        }

        internal string CancelButtonText
        {
            get => Label_Cancel.Content.ToString();
            set => Label_Cancel.Content = TryAddKeyboardAccellerator(value);
        }

        internal string YesButtonText
        {
            get => Label_Yes.Content.ToString();
            set => Label_Yes.Content = TryAddKeyboardAccellerator(value);
        }

        internal string NoButtonText
        {
            get => Label_No.Content.ToString();
            set => Label_No.Content = TryAddKeyboardAccellerator(value);
        }

        /// <summary>
        /// Written only by the four click handlers.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        internal CustomMessageBoxWindow(string message)
        {
            InitializeComponent();
            Message = message;
            Image_MessageBox.Visibility = Visibility.Collapsed;
            DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// Each case sets all four buttons, so a later call fully replaces the earlier set. OK, and
        /// any value not listed, goes to the default case, which shows OK alone.
        /// </summary>
        public void DisplayButtons(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    Button_OK.Visibility = Visibility.Visible;
                    Button_Cancel.Visibility = Visibility.Visible;
                    Button_Yes.Visibility = Visibility.Collapsed;
                    Button_No.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNo:
                    Button_Yes.Visibility = Visibility.Visible;
                    Button_No.Visibility = Visibility.Visible;
                    Button_OK.Visibility = Visibility.Collapsed;
                    Button_Cancel.Visibility = Visibility.Collapsed;
                    break;
                case MessageBoxButton.YesNoCancel:
                    Button_Yes.Visibility = Visibility.Visible;
                    Button_No.Visibility = Visibility.Visible;
                    Button_Cancel.Visibility = Visibility.Visible;
                    Button_OK.Visibility = Visibility.Collapsed;
                    break;
                default:
                    Button_OK.Visibility = Visibility.Visible;
                    Button_Yes.Visibility = Visibility.Collapsed;
                    Button_No.Visibility = Visibility.Collapsed;
                    Button_Cancel.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        public void DisplayImage(Icon icon)
        {
            // Int32Rect.Empty converts the whole icon. The image only becomes visible once an icon
            // is supplied.
            Image_MessageBox.Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty,
                                                                          BitmapSizeOptions.FromEmptyOptions());
            Image_MessageBox.Visibility = Visibility.Visible;
        }

        #region Event handlers

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            // Closing ends ShowDialog in the caller, which then reads Result.
            Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            Close();
        }

        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }

        #endregion

        /// <summary>
        /// Prefixes an underscore so WPF treats the first letter as an access key: "Yes" becomes
        /// "_Yes", pressed with Alt+Y. Text that already contains an underscore is left unchanged.
        /// </summary>
        private string TryAddKeyboardAccellerator(string input)
        {
            return input.Contains("_")
                        ? input
                        : "_" + input;
        }
    }
}
